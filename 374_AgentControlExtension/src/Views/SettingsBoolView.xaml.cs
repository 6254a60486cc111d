/*
 * Code-behind for the boolean setting control. It only loads its XAML layout and holds no state of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;
using AgentControlExtension.ViewModels;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for SettingsBoolView.xaml
    /// </summary>
    public partial class SettingsBoolView : UserControl
    {
        public SettingsBoolView()
        {
            InitializeComponent();
        }
    }
}
