/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace MultimediaExtension.Controls
{
    /// <summary>
    /// Interaction logic for ACDUnavailableWarning.xaml
    /// </summary>
    public partial class ACDUnavailableWarning : UserControl
    {
        public ACDUnavailableWarning()
        {
            InitializeComponent();
        }
    }
}
