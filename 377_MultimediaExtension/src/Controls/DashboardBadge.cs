using System.Windows.Controls;
using System.Windows.Data;

namespace MultimediaExtension.Controls
{
    /// <summary>
    /// The dashboard badge of the Inbox folder (FolderContentViewModel sets it on the feature): the
    /// folder's count of new items.
    /// </summary>
    public class DashboardBadge : UserControl
    {
        public DashboardBadge()
        {
            var count = new TextBlock();
            count.SetBinding(TextBlock.TextProperty, new Binding("NewContentCount"));
            Content = count;
        }
    }
}
