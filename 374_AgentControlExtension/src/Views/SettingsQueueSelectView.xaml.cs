/*
 * Code-behind for the queue selection settings control. It only loads its XAML and adds no event
 * handling or state.
 */
using System.Windows;
using System.Windows.Controls;
using AgentControlExtension.ViewModels;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for SettingsQueueSelectView.xaml
    /// </summary>
    public partial class SettingsQueueSelectView : UserControl
    {
        public SettingsQueueSelectView()
        {
            InitializeComponent();
        }
    }
}
