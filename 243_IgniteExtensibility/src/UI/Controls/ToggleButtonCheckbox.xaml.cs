/*
 * ToggleButton subclass whose constructor only loads its companion XAML markup.
 */
using System.Windows.Controls.Primitives;

namespace Ignite.Extensibility.UI.Controls
{
    public partial class ToggleButtonCheckbox : ToggleButton
    {
        public ToggleButtonCheckbox()
        {
            InitializeComponent();
        }
    }
}
