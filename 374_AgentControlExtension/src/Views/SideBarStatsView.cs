using System.Windows;
using System.Windows.Controls;
using AgentControlExtension.ViewModels;
namespace AgentControlExtension.Views {
    /// <summary>
    /// The sidebar's statistics strip (its view stood nowhere): lists the SideBarStatsViewModel's
    /// StatList, each value bound by its SideBarStatViewModel, and registers itself with the model.
    /// </summary>
    public partial class SideBarStatsView : UserControl {
        public SideBarStatsView() {
            InitializeComponent();
            DataContextChanged += (sender, e) => (e.NewValue as SideBarStatsViewModel)?.RegisterView(this);
        }

        private void OnStatValueLoaded(object sender, RoutedEventArgs e) {
            ((sender as FrameworkElement)?.DataContext as SideBarStatViewModel)?.UpdateStatBinding(sender);
        }
    }
}
