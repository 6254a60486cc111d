/*
 * Exposes the control's Items and SelectedItem as an ISlideViewerSelector for SlideViewer;
 * SelectedView reads null when the selected item is not an ISlideViewerItem.
 */
namespace Ignite.Extensibility.UI.Controls
{
    public partial class SlideViewerNavigationBar : ISlideViewerSelector
    {
        public System.Windows.Controls.ItemCollection ViewerItems
        {
            get { return Items; }
        }

        public ISlideViewerItem SelectedView
        {
            get { return SelectedItem as ISlideViewerItem; }
            set { SelectedItem = value; }
        }

        public SlideViewerNavigationBar()
        {
            InitializeComponent();
        }
    }
}
