/*
 * ComboBox subclass that only loads its companion XAML markup on construction.
 */
using System.Windows.Controls;
using System.Windows;

namespace Ignite.Extensibility.UI.Controls
{
    public partial class SimpleComboBox1 : ComboBox
    {
        public SimpleComboBox1()
        {
            InitializeComponent();
        }
    }
}
