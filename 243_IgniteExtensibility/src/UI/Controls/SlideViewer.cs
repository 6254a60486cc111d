/*
 * Shows one of several views and slides between them, driven by touch swipes, the public
 * navigation methods or an external selector. Selection lives in PART_ViewList. When it changes,
 * an image of the content viewer is shown in PART_VisualCache while one of two storyboards plays,
 * and the cache is hidden again when the storyboard completes. An optional ViewSelector is kept in
 * step in both directions, matching items by reference and falling back to equal titles.
 * MoveToPreviousView and MoveToNextView set flags before selecting so the animation can pick the
 * right direction when the index wraps around.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Collections;
using System.Linq;
using Ignite.Extensibility.Utilities;
using System.Windows.Media.Animation;

namespace Ignite.Extensibility.UI.Controls
{
    public partial class SlideViewer : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty ViewsProperty = DependencyProperty.Register("Views", typeof(ICollection), typeof(SlideViewer), new PropertyMetadata(null));
        /// <summary>
        /// Changing this rewires selection events and, for a selector with no items yet, feeds it
        /// the Views collection.
        /// </summary>
        public static readonly DependencyProperty ViewSelectorProperty = DependencyProperty.Register("ViewSelector", typeof(ISlideViewerSelector), typeof(SlideViewer), new PropertyMetadata(null, OnViewSelectorChanged));

        private TouchPoint _touchStart;
        private Storyboard _leftToRightStoryboard;
        private Storyboard _rightToLeftStoryboard;
        /// <summary>
        /// Set by the first qualifying move of a swipe and cleared only when a slide storyboard
        /// completes, so one gesture moves at most one view.
        /// </summary>
        private bool _alreadySwiped;
        /// <summary>
        /// One-shot flags read and cleared by AnimateViewSlide to recognise wrap-around moves.
        /// </summary>
        private bool _moveToPreviousViewTriggered;
        private bool _moveToNextViewTriggered;

        public event PropertyChangedEventHandler PropertyChanged;

        public ICollection Views
        {
            get { return (ICollection)GetValue(ViewsProperty); }
            set { SetValue(ViewsProperty, value); }
        }

        public ISlideViewerSelector ViewSelector
        {
            get { return (ISlideViewerSelector)GetValue(ViewSelectorProperty); }
            set { SetValue(ViewSelectorProperty, value); }
        }
        private static void OnViewSelectorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = d as SlideViewer;
            if (viewer == null) { return; }

            if (e.OldValue != null)
            {
                viewer.UnregisterViewSelector(e.OldValue as Selector);
            }

            viewer.RegisterViewSelector(e.NewValue as Selector);

            var selector = e.NewValue as Selector;
            // An empty selector is bound to Views and starts on the first item; one that already
            // has items keeps its own.
            if (selector != null && selector.ItemsSource == null)
            {
                Binding viewsBinding = new Binding("Views");
                viewsBinding.Mode = BindingMode.TwoWay;
                viewsBinding.Source = viewer;
                selector.SetBinding(ItemsControl.ItemsSourceProperty, viewsBinding);
                selector.SelectedIndex = 0;
            }

            var selectedItem = selector == null ? null : selector.SelectedItem;
            // A null or non-Selector value clears the viewer's selection.
            viewer.MoveToItem(selectedItem);
        }

        public bool CanNavigateViews
        {
            get
            {
                if (Views == null) { return false; }
                var count = Views.Count;
                // False for zero or one view, which turns swipes into a bounce animation instead
                // of a move.
                return count > 1;
            }
        }

        public FrameworkElement SelectedView
        {
            get
            {
                if (PART_ViewList == null) return null;
                return PART_ViewList.SelectedItem as FrameworkElement;
            }
        }

        public SlideViewer()
        {
            this.TouchDown += OnTouchDown;
            this.TouchMove += OnTouchMove;

            InitializeComponent();

            // Both storyboards must exist in the control's resources, since their Completed events
            // are hooked right away.
            _leftToRightStoryboard = (Storyboard)this.Resources["SlideLeftToRightStoryboard"];
            _rightToLeftStoryboard = (Storyboard)this.Resources["SlideRightToLeftStoryboard"];

            _leftToRightStoryboard.Completed += OnCompleteStoryboard;
            _rightToLeftStoryboard.Completed += OnCompleteStoryboard;
        }

        public void MoveToPreviousView()
        {
            _moveToPreviousViewTriggered = true;

            var newIndex = PART_ViewList.SelectedIndex - 1;
            // Wraps to the last view: with three views, index 0 goes to 2, and no selection (-1)
            // also lands on 2.
            if (newIndex < 0)
            {
                newIndex = PART_ViewList.Items.Count - 1;
            }

            PART_ViewList.SelectedItem = PART_ViewList.Items[newIndex];
        }

        public void MoveToNextView()
        {
            _moveToNextViewTriggered = true;

            var newIndex = PART_ViewList.SelectedIndex + 1;
            // Wraps to the first view: with three views, index 2 gives 3, which equals the count
            // and becomes 0.
            if (newIndex == PART_ViewList.Items.Count)
            {
                newIndex = 0;
            }

            PART_ViewList.SelectedItem = PART_ViewList.Items[newIndex];
        }

        internal void MoveToView(string title)
        {
            ISlideViewerItem item = PART_ViewList.Items.OfType<ISlideViewerItem>().FirstOrDefault(i => i.Title == title);
            if (item == null) { return; }

            PART_ViewList.SelectedItem = item;
        }

        internal void MoveToView(int index)
        {
            // Out-of-range indexes are ignored rather than clearing the selection.
            if (index < 0 || index >= PART_ViewList.Items.Count) { return; }
            PART_ViewList.SelectedIndex = index;
        }

        private void OnTouchDown(object sender, TouchEventArgs e)
        {
            _touchStart = e.GetTouchPoint(this);
        }

        private void OnTouchMove(object sender, TouchEventArgs e)
        {
            if (!_alreadySwiped)
            {
                TouchPoint touchEnd = e.GetTouchPoint(this);
                // A swipe needs more than 200 units of horizontal travel from the touch-down
                // point: starting at X=100, a move to X=301 counts as left-to-right.
                if (_touchStart != null && touchEnd.Position.X > _touchStart.Position.X + 200)
                {
                    // Nothing moves while the matching storyboard is still running, though the
                    // gesture is still used up.
                    if (_leftToRightStoryboard.GetCurrentState() == ClockState.Stopped)
                    {
                        if (CanNavigateViews) MoveToNextView();
                        else PART_ContentViewer.BeginStoryboard(_leftToRightStoryboard);
                    }
                    _alreadySwiped = true;
                }

                if (_touchStart != null && touchEnd.Position.X < _touchStart.Position.X - 200)
                {
                    if (_rightToLeftStoryboard.GetCurrentState() == ClockState.Stopped)
                    {
                        if (CanNavigateViews) MoveToPreviousView();
                        else PART_ContentViewer.BeginStoryboard(_rightToLeftStoryboard);
                    }
                    _alreadySwiped = true;
                }
            }

            // Every touch move is marked handled, whether or not it started a swipe.
            e.Handled = true;
        }

        void OnCompleteStoryboard(object sender, EventArgs e)
        {
            PART_VisualCache.Visibility = Visibility.Hidden;
            // Re-enables swiping for the next gesture.
            _alreadySwiped = false;
        }

        private void OnViewerSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Raised on every selection change so bindings re-read CanNavigateViews.
            OnPropertyChanged("CanNavigateViews");

            if (PART_ContentViewer == null) { return; }

            var addedItem = e.AddedItems.Count > 0 ? e.AddedItems[0] : null;
            var removedItem = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
            // Mirrors the new selection into the external selector before the slide starts.
            MoveToExternalItem(addedItem);

            FrameworkElement view = null;
            if (PART_ContentViewer.Content is FrameworkElement)
            {
                view = PART_ContentViewer.Content as FrameworkElement;
            }
            else if (VisualTreeHelper.GetChildrenCount(PART_ContentViewer) > 0)
            {
                view = VisualTreeHelper.GetChild(PART_ContentViewer, 0) as FrameworkElement;
            }

            double viewHeight = 0, viewWidth = 0;
            if (view != null)
            {
                viewHeight = view.ActualHeight;
                viewWidth = view.ActualWidth;
            }

            // The captured image covers the view swap during the slide; it is skipped while the
            // content viewer has no size.
            if (PART_ContentViewer.ActualHeight > 0 && PART_ContentViewer.ActualWidth > 0)
            {
                PART_VisualCache.Width = viewWidth;
                PART_VisualCache.Height = viewHeight;
                PART_VisualCache.Background = PART_ContentViewer.CaptureImageForBrush();
                PART_VisualCache.Visibility = Visibility.Visible;
            }

            AnimateViewSlide((Selector)sender, addedItem, removedItem);
        }

        private void AnimateViewSlide(Selector selector, object selectedItem, object lastSelectedItem)
        {
            // The flags are copied and cleared before any early return so they never carry over to
            // a later selection change.
            var moveToPreviousViewHasBeenTriggered = _moveToPreviousViewTriggered;
            var moveToNextViewHasBeenTriggered = _moveToNextViewTriggered;
            _moveToPreviousViewTriggered = false;
            _moveToNextViewTriggered = false;

            int viewsCount = selector.Items.Count;
            // No slide happens for fewer than two views or when either side of the change is
            // empty, as on the first selection.
            if (viewsCount < 2 || selectedItem == null || lastSelectedItem == null) { return; }

            int selectedIndex = selector.Items.IndexOf(selectedItem);
            int lastSelectedIndex = selector.Items.IndexOf(lastSelectedItem);


            // Wrapping from the last view to the first still slides left-to-right, like an
            // ordinary forward step. Otherwise the direction follows the index change: 1 to 2
            // slides left-to-right, and 2 to 1 slides right-to-left.
            if (moveToNextViewHasBeenTriggered && lastSelectedIndex == viewsCount - 1)
            {
                PART_ContentViewer.BeginStoryboard(_leftToRightStoryboard);
            }
            else if (moveToPreviousViewHasBeenTriggered && lastSelectedIndex == 0)
            {
                PART_ContentViewer.BeginStoryboard(_rightToLeftStoryboard);
            }
            else if (selectedIndex > lastSelectedIndex)
            {
                PART_ContentViewer.BeginStoryboard(_leftToRightStoryboard);
            }
            else
            {
                PART_ContentViewer.BeginStoryboard(_rightToLeftStoryboard);
            }
        }

        private void MoveToItem(object item)
        {
            if (PART_ViewList == null) { return; }

            if (item == null)
            {
                PART_ViewList.SelectedItem = null;
                return;
            }

            var sliderItem = item as ISlideViewerItem;
            var keys = Views.OfType<ISlideViewerItem>();
            bool containsElement = keys.Any(i => i == sliderItem);
            // An item not found in Views by reference is replaced by the first view with the same
            // title, or null if none matches; a value that is not an ISlideViewerItem also ends up
            // as null.
            if (sliderItem != null && !containsElement)
            {
                sliderItem = keys.FirstOrDefault(i => i.Title == sliderItem.Title);
            }

            PART_ViewList.SelectedItem = sliderItem;
        }

        private void MoveToExternalItem(object item)
        {
            if (ViewSelector == null) { return; }
            var sliderItem = item as ISlideViewerItem;
            // Same title fallback as MoveToItem, applied to the selector's own items.
            if (sliderItem != null && !ViewSelector.ViewerItems.Contains(sliderItem))
            {
                var keys = ViewSelector.ViewerItems.OfType<ISlideViewerItem>();
                sliderItem = keys.FirstOrDefault(i => i.Title == sliderItem.Title);
            }

            ViewSelector.SelectedView = sliderItem;
        }


        private void RegisterViewSelector(Selector selector)
        {
            if (selector == null) { return; }
            // Only Selector-based selectors raise selection events here; others are only written
            // to through SelectedView.
            selector.SelectionChanged += OnViewSelectorSelectionChanged;
        }

        private void UnregisterViewSelector(Selector selector)
        {
            if (selector == null) { return; }
            selector.SelectionChanged -= OnViewSelectorSelectionChanged;
        }

        private void OnViewSelectorSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Feeds back into MoveToItem. The loop with MoveToExternalItem ends once both sides
            // hold the same item, since re-selecting the current item raises no new change.
            var sliderItem = e.AddedItems.Count > 0 ? e.AddedItems[0] as ISlideViewerItem : null;
            MoveToItem(sliderItem);
        }



        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
