/*
 * Code-behind for the agent greeting settings control. It only loads its XAML and adds no event
 * handling or state.
 */
using System.Windows;
using System.Windows.Controls;
using AgentControlExtension.ViewModels;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for SettingsAgentGreetingView.xaml
    /// </summary>
    public partial class SettingsAgentGreetingView : UserControl
    {
        public SettingsAgentGreetingView()
        {
            InitializeComponent();
        }
    }
}
