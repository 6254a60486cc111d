/*
 * Code-behind for the side bar control; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Ignite.Controls
{
    public partial class SideBar
    {
        public SideBar()
        {
            InitializeComponent();
        }
    }
}
