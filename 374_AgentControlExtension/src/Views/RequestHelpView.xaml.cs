/*
 * Code-behind for the request-help control. It only loads its XAML layout and adds no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for RequestHelpView.xaml
    /// </summary>
    public partial class RequestHelpView : UserControl
    {
        public RequestHelpView()
        {
            InitializeComponent();
        }
    }
}
