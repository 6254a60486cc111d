/*
 * Status bar item that replaces a NodeTypes data context with an AgentStatusItemViewModel built
 * with the extension host. It also exposes which AgentStatusType it shows as a bindable dependency
 * property.
 */
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using System.Windows;
using System.Windows.Controls;
using AgentControlExtension.ViewModels;
using jaltaRen.Framework.Common;
using static Ignite.Extensibility.UI.UniversalResources;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for AgentStatusBarItemView.xaml
    /// </summary>
    public partial class AgentStatusBarItemView : UserControl
    {
        /// <summary>
        /// Registered as a dependency property so XAML can set or bind it. When nothing assigns a
        /// value, it reads as AgentStatusType.TotalACDHandled.
        /// </summary>
        public static readonly DependencyProperty ShowAgentStatusTypeProperty =
            DependencyProperty.Register("ShowAgentStatusType", typeof(AgentStatusType), typeof(AgentStatusBarItemView), new PropertyMetadata(AgentStatusType.TotalACDHandled));

        public AgentStatusType ShowAgentStatusType
        {
            get { return (AgentStatusType)GetValue(ShowAgentStatusTypeProperty); }
            set { SetValue(ShowAgentStatusTypeProperty, value); }
        }

        public AgentStatusBarItemView()
        {
            this.DataContextChanged += OnDataContextChanged;
            InitializeComponent();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // The view model that replaces the NodeTypes value fails this type test when the
            // handler fires again, so the wrap stops after one pass.
            if (args.NewValue is NodeTypes)
            {
                this.DataContext = new AgentStatusItemViewModel(Extension.Instance.ExtensionHost, (NodeTypes)args.NewValue);
            }
        }
    }
}
