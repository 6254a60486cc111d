/*
 * Code-behind for the statistics settings control. It only loads its XAML layout and holds no
 * state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using AgentControlExtension.ViewModels;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for SettingsStatsView.xaml
    /// </summary>
    public partial class SettingsStatsView : UserControl
    {
        public SettingsStatsView()
        {
            InitializeComponent();
        }
    }
}
