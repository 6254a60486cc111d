/*
 * Code-behind whose constructor only loads the AgentIMStateView XAML markup.
 */
using System.Windows.Controls;

namespace MultimediaExtension.Views
{
    public partial class AgentIMStateView : UserControl
    {
        public AgentIMStateView()
        {
            this.InitializeComponent();
        }
    }
}
