/*
 * User control code-behind whose constructor only loads its XAML markup.
 */
using System.Windows.Controls;

namespace MultimediaExtension.Views
{
    public partial class DialPadWindow : UserControl
    {
        public DialPadWindow()
        {
            this.InitializeComponent();
        }
    }
}
