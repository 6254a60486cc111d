/*
 * Shows a search panel in the shell bar whose search provider and basic and advanced queries are
 * WPF dependency properties, so bindings, styles or XAML attributes can set them; each
 * registration attaches a static change callback that WPF calls with the panel instance as sender.
 */
using System.Windows;
using System.Windows.Controls;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;

namespace Elderix.Routing.Workflow.Presentation.Designer.ShellBar.ItemTemplates
{
    /// <summary>
    /// Interaction logic for WorkflowSearchPanel.xaml
    /// </summary>
    public partial class WorkflowSearchPanel : UserControl
    {
        /// <summary>
        /// The registered name matches the CLR wrapper below, which only forwards to GetValue and
        /// SetValue, so the change callback runs however the value is set.
        /// </summary>
        public static DependencyProperty ProviderProperty = DependencyProperty.Register("Provider", typeof(WorkflowSearchProvider), typeof(WorkflowSearchPanel), new PropertyMetadata(OnProviderPropertyChanged));
        /// <summary>
        /// Basic and advanced queries share the ISearchQuery type but are stored separately, each
        /// with its own callback.
        /// </summary>
        public static DependencyProperty BasicQueryProperty = DependencyProperty.Register("BasicQuery", typeof(ISearchQuery), typeof(WorkflowSearchPanel), new PropertyMetadata(OnBasicQueryPropertyChanged));
        public static DependencyProperty AdvancedQueryProperty = DependencyProperty.Register("AdvancedQuery", typeof(ISearchQuery), typeof(WorkflowSearchPanel), new PropertyMetadata(OnAdvancedQueryPropertyChanged));

        /// <summary>
        /// The as cast yields null while the property is unset.
        /// </summary>
        public WorkflowSearchProvider Provider { get { return GetValue(ProviderProperty) as WorkflowSearchProvider; } set { SetValue(ProviderProperty, value); } }
        public ISearchQuery BasicQuery { get { return GetValue(BasicQueryProperty) as ISearchQuery; } set { SetValue(BasicQueryProperty, value); } }
        public ISearchQuery AdvancedQuery { get { return GetValue(AdvancedQueryProperty) as ISearchQuery; } set { SetValue(AdvancedQueryProperty, value); } }

        public WorkflowSearchPanel()
            : base()
        {
            // Loads the XAML-defined content; it must run before any named element is used.
            InitializeComponent();
        }

        private void OnDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        private static void OnProviderPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnBasicQueryPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnAdvancedQueryPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
