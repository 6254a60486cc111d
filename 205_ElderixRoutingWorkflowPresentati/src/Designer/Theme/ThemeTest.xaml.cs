/*
 * Code-behind for a theme user control; its constructor only loads the XAML content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;



namespace Elderix.Routing.Workflow.Presentation.Designer.Theme
{
    /// <summary>
    /// Interaction logic for ThemeTest.xaml
    /// </summary>
    public partial class ThemeTest : UserControl
    {
        public ThemeTest()
        {
            InitializeComponent();
        }
    }
}
