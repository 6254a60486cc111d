/*
 * Keeps a list of windows docked against the left edge of the window this behaviour is attached
 * to. The list lives in an attached property on that window. Moving or resizing the window, or
 * adding a window to the list, repositions every tracked window beside it. Each tracked window
 * takes the owner's top and, when its snap behaviour asks for it, the owner's height.
 */
using System.Collections.Generic;
using System.Windows;
using Ignite.Extensibility.Utilities;

namespace Ignite.Extensibility.Behaviours
{
    public class TrackWithBehavior : SelfReferencingBehaviour<Window>
    {
        /// <summary>
        /// Holds the shared list, which AddItemToTrack and RemoveItemToTrack edit in place.
        /// </summary>
        public static readonly DependencyProperty TrackWithItemsProperty =
            DependencyProperty.RegisterAttached("TrackWithItems",
                                                typeof(List<Window>),
                                                typeof(TrackWithBehavior),
                                                new UIPropertyMetadata(null));

        public static List<Window> GetTrackWithItems(DependencyObject obj)
        {
            return (List<Window>)obj.GetValue(TrackWithItemsProperty);
        }

        public static void SetTrackWithItems(DependencyObject obj, List<Window> value)
        {
            obj.SetValue(TrackWithItemsProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.LocationChanged += OnLocationChanged;
            AssociatedObject.SizeChanged += OnSizeChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.LocationChanged -= OnLocationChanged;
            AssociatedObject.SizeChanged -= OnSizeChanged;

            base.OnDetaching();
        }

        void OnLocationChanged(object sender, System.EventArgs e)
        {
            UpdateTrackingItems();
        }

        void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateTrackingItems();
        }

        private void UpdateTrackingItems()
        {
            List<Window> trackingItems = GetTrackWithItems(AssociatedObject);
            if (trackingItems == null) { return; }

            // Loops over a copy, so a change to the stored list while windows move does not break
            // the loop.
            foreach (Window trackingWindow in new List<Window>(trackingItems))
            {
                var snapBehaviour = trackingWindow.GetBehavior<SnapWindowBehaviour>();

                // Example: an owner Left of 500 and a tracked Width of 200 give a tracked Left of
                // 300, so the tracked window's right edge meets the owner's left edge.
                trackingWindow.Left = AssociatedObject.Left - trackingWindow.Width;
                trackingWindow.Top = AssociatedObject.Top;

                if (snapBehaviour.ForceSnapToHeight)
                {
                    trackingWindow.Height = AssociatedObject.Height;
                }

                // Switching Topmost on and then off raises the tracked window above others without
                // leaving it pinned on top.
                trackingWindow.Topmost = true;
                trackingWindow.Topmost = false;
            }
        }

        /// <summary>
        /// Adds the window only once and ignores duplicates, then places all tracked windows right
        /// away.
        /// </summary>
        public void AddItemToTrack(Window window)
        {
            var items = GetTrackWithItems(AssociatedObject);

            if (items == null)
            {
                items = new List<Window> { window };
            }
            else if (!items.Contains(window))
            {
                items.Add(window);
            }

            SetTrackWithItems(AssociatedObject, items);

            UpdateTrackingItems();
        }

        /// <summary>
        /// Stops tracking the window; the removed window stays where it is.
        /// </summary>
        public void RemoveItemToTrack(Window window)
        {
            var items = GetTrackWithItems(AssociatedObject);

            if (items == null)
                return;

            items.Remove(window);

            SetTrackWithItems(AssociatedObject, items);
        }
    }
}
