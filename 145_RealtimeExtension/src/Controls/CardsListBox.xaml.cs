using System.Windows.Controls;
using System.Windows;

namespace RealtimeExtension.Controls
{
    /// <summary>
    /// This ListBox control allows for visibility of children control based on their proximity to the borders of the
    /// ListBox - this gives the allusion of infinite scrolling.
    /// </summary>
    public partial class CardsListBox : ListBox
    {
        public CardsListBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ShowVisibleItems is never called here, so scrolling leaves item visibility unchanged.
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        /// <summary>
        /// Items form one contiguous visible run: everything from the first visible container up to
        /// the first container after it that is not visible is shown, and everything after that is
        /// collapsed.
        /// </summary>
        private void ShowVisibleItems(object sender)
        {
            FrameworkElement scrollViewer = (FrameworkElement)sender;
            bool startShowing = false;
            bool stopShowing = false;

            foreach (var item in Items)
            {
                // ContainerFromItem returns null for an item whose container has not been
                // generated, and that null reaches the visibility check.
                FrameworkElement element = (FrameworkElement)this.ItemContainerGenerator.ContainerFromItem(item);
                // If we haven't found our first visible item and it's visible now, 
                // we know we need to start showing items
                if (!stopShowing && this.IsFullyOrPartiallyVisible(element, scrollViewer))
                {
                    startShowing = true;
                }
                else if (startShowing) // We were showing items but found one that isn't visible now, so we're all done
                {
                    stopShowing = true;
                }

                // Show items that are between our start and stop indices, and hide the rest
                if (startShowing)
                    element.Visibility = Visibility.Visible;
                // Once stopShowing is set it stays set, and the Collapsed assignment after the
                // Visible one wins, so every remaining item is hidden.
                if (stopShowing)
                    element.Visibility = Visibility.Collapsed;
            }
        }

        protected bool IsFullyOrPartiallyVisible(FrameworkElement child, FrameworkElement scrollViewer)
        {
            // The child's bounds are mapped into the viewer's coordinates so they can be compared
            // against the viewer's own rectangle at origin 0,0.
            var transform = child.TransformToAncestor(scrollViewer);
            var topLeftV = transform.TransformBounds(new Rect(new Point(0, 0), child.RenderSize));
            var editedScrollWindow = new Rect(new Point(0, 0), scrollViewer.RenderSize);

            // Any overlap counts, so a card cut off by the edge still counts as visible.
            return editedScrollWindow.IntersectsWith(topLeftV);
        }
    }
}
