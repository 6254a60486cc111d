using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using Ignite.Extensibility.Utilities;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// Tab-side half of tear-off: dragging an item past its host container's edge moves its model
    /// into a new window.
    /// </summary>
    public class DetachBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        #region Properties

        public TearOffBehavior HostBehavior
        {
            get
            {
                if (_hostContainer == null) return null;
                return GetSourceBehavior<TearOffBehavior>(_hostContainer);

            }
        }
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty DetachFromHorizontalProperty = DependencyProperty.Register("DetachFromHorizontal", typeof(bool), typeof(DetachBehavior), new UIPropertyMetadata(true));
        public bool DetachFromHorizontal
        {
            get { return (bool)GetValue(DetachFromHorizontalProperty); }
            set { SetValue(DetachFromHorizontalProperty, value); }
        }

        public static readonly DependencyProperty DetachOffsetProperty = DependencyProperty.Register("DetachOffset", typeof(uint), typeof(DetachBehavior), new UIPropertyMetadata((uint)2));
        public uint DetachOffset
        {
            get { return (uint)GetValue(DetachOffsetProperty); }
            set { SetValue(DetachOffsetProperty, value); }
        }
        #endregion
        FrameworkElement _hostContainer;
        protected override void OnAttached()
        {
            base.OnAttached();

            // Without a TearOffBehavior ancestor the behaviour stays inert.
            _hostContainer = AssociatedObject.FindParentImplementingBehavior<TearOffBehavior>() as FrameworkElement;
            if (_hostContainer == null) return;

            RegisterReactiveEvents();
        }

        readonly CompositeDisposable _subscriptions = new CompositeDisposable();

        protected override void OnDetaching()
        {
            _subscriptions.Clear();
            base.OnDetaching();
        }


        /// <summary>
        /// Sentinel meaning no press began on this element.
        /// </summary>
        static readonly Point DefaultPoint = new Point(double.MaxValue, double.MaxValue);
        Point _startMouseLocation = DefaultPoint;

        void RegisterReactiveEvents()
        {
            //get the mouse location on mouse down
            _subscriptions.Add(AssociatedObject.ObservePreviewMouseLeftButtonDownEvents()
                .Where(e => AssociatedObject.ContainsMousePoint())
                .Subscribe(p =>
                {
                    _startMouseLocation = AssociatedObject.MouseScreenPoint();
                }));

            //clear the screen point
            _subscriptions.Add(AssociatedObject.ObservePreviewMouseLeftButtonUpEvents()
                .Subscribe(p =>
                {
                    _startMouseLocation = DefaultPoint;
                }));

            //detach if need be
            _subscriptions.Add(AssociatedObject.ObservePreviewMouseMoveEvents()
                .Where(e =>
                {
                    //make sure this isn't a drag and drop
                    if (e.EventArgs.LeftButton != MouseButtonState.Pressed) return false;

                    //make sure this isn't being dragged from outside (we should have recorded a starting point on this element on the mouse down event)
                    if (_startMouseLocation == DefaultPoint) return false;

                    //grab the mouse position on the screen
                    var mouseScreenLocation = AssociatedObject.MouseScreenPoint();

                    //get relative version
                    var mouse = _hostContainer.PointFromScreen(mouseScreenLocation);

                    // Horizontal strips detach when dragged above or below the host by more than
                    // DetachOffset pixels; vertical ones when dragged left or right of it.
                    var r = DetachFromHorizontal
                        ? mouse.Y < -DetachOffset || mouse.Y > _hostContainer.ActualHeight + DetachOffset
                        : mouse.X < -DetachOffset || mouse.X > _hostContainer.ActualWidth + DetachOffset;

                    return r;
                })
                .Subscribe(p =>
                {
                    DetachItem();
                }));
        }

        void DetachItem()
        {
            //Get the collection of tabs
            var collection = TearOffBehavior.GetItemModels(_hostContainer);
            // With no bound item collection, the drag is ignored and the start point is kept.
            if (collection == null) return;

            //reset the starting mouse position
            _startMouseLocation = DefaultPoint;

            //if the tab is dragged outside the host window, detach it to it's own new window
            var detachModel = AssociatedObject.DataContext;
            // The model is removed before the window is created, so both never show it at once.
            collection.Remove(AssociatedObject.DataContext);

            //create a new window for the detached model
            var window = HostBehavior.WindowFactory.CreateWindow(detachModel);

            //if the derived object failed to create a window, reset the item into the collection
            if (window == null)
            {
                // With no window created, the model goes back at the end of the collection, not at
                // its old index.
                collection.Add(detachModel);
                return;
            }

            //set the position of the new window based on the mouse
            window.Left = AssociatedObject.MouseScreenPoint().X - 12;
            // Offsets the window 12 px up-left of the cursor so the pointer lands inside it.
            window.Top = AssociatedObject.MouseScreenPoint().Y - 12;

            //Add the attach behavior if not available
            if (!window.ImplementsBehavior<AttachBehavior>())
                window.AttachBehavior<AttachBehavior>();

            //set the host container
            AttachBehavior.SetTearOffHostContainer(window, _hostContainer);

            // Links the window to its model and host so a later drop can put the model back.
            AttachBehavior.SetAttachModel(window, detachModel);

            window.Show();

            //if the new window is draggable, simulate a mouse down hit ritual
            if (window.ImplementsBehavior<MoveWindowBehaviour>())
                window.CaptureMouse();
            else
                AssociatedObject.ReleaseMouseCapture();
        }
    }
}
