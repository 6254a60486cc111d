/*
 * Lets the user resize the attached window by dragging bands along its edges, driven by Rx
 * subscriptions on the window's mouse events. While the left button is up, each mouse move sorts
 * the pointer against ResizeMargins into a horizontal and a vertical anchor and shows a matching
 * override cursor from a static table. A press while either anchor is set starts a resize and
 * captures the mouse. Later moves turn the screen-space pointer delta into changes to Left, Top,
 * Width and Height through the wrapper properties at the end of the class, which clamp to the
 * minimum size and keep the opposite edge fixed. A button-up ends the resize and resets the
 * anchors, points and cursor, and every subscription lives in one CompositeDisposable that is
 * disposed on detach.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using Ignite.Extensibility.Utilities;

namespace Ignite.Extensibility.Behaviours
{
    public class ResizeWindowBehavior : SelfReferencingBehaviour<Window>
    {
        #region Enums
        /// <summary>
        /// Horizontal zone of the pointer; GetMouseAnchorPoint sets None, Left or Right, and None
        /// means no horizontal edge is armed.
        /// </summary>
        private enum HorizontalRegions
        {
            None = -1,
            Left = 0,
            Middle = 1,
            Right = 2
        }

        /// <summary>
        /// Vertical zone of the pointer; GetMouseAnchorPoint sets None, Top or Bottom.
        /// </summary>
        private enum VerticalRegions
        {
            None = -1,
            Top = 0,
            Center = 1,
            Bottom = 2
        }
        #endregion

        #region Attached Properties
        /// <summary>
        /// Read from the window itself on every move, by both the anchor-detection filter and
        /// GetMouseAnchorPoint; defaults to true.
        /// </summary>
        public static readonly DependencyProperty EnableResizeProperty = DependencyProperty.RegisterAttached(
            "EnableResize",
            typeof(Boolean),
            typeof(ResizeWindowBehavior),
            new UIPropertyMetadata(true));

        public static Boolean GetEnableResize(DependencyObject obj)
        {
            return (Boolean)obj.GetValue(EnableResizeProperty);
        }

        public static void SetEnableResize(DependencyObject obj, Boolean value)
        {
            obj.SetValue(EnableResizeProperty, value);
        }

        /// <summary>
        /// Each Allow*BorderResize flag defaults to true and is checked after edge detection in
        /// GetMouseAnchorPoint, turning only its own anchor back to None, so a corner with one
        /// disallowed side still resizes along the other axis.
        /// </summary>
        public static readonly DependencyProperty AllowRightBorderResizeProperty = DependencyProperty.RegisterAttached(
            "AllowRightBorderResize",
            typeof(Boolean),
            typeof(ResizeWindowBehavior),
            new UIPropertyMetadata(true));

        public static Boolean GetAllowRightBorderResize(DependencyObject obj)
        {
            return (Boolean)obj.GetValue(AllowRightBorderResizeProperty);
        }

        public static void SetAllowRightBorderResize(DependencyObject obj, Boolean value)
        {
            obj.SetValue(AllowRightBorderResizeProperty, value);
        }

        public static readonly DependencyProperty AllowLeftBorderResizeProperty = DependencyProperty.RegisterAttached(
            "AllowLeftBorderResize",
            typeof(Boolean),
            typeof(ResizeWindowBehavior),
            new UIPropertyMetadata(true));

        public static Boolean GetAllowLeftBorderResize(DependencyObject obj)
        {
            return (Boolean)obj.GetValue(AllowLeftBorderResizeProperty);
        }

        public static void SetAllowLeftBorderResize(DependencyObject obj, Boolean value)
        {
            obj.SetValue(AllowLeftBorderResizeProperty, value);
        }

        public static readonly DependencyProperty AllowTopBorderResizeProperty = DependencyProperty.RegisterAttached(
            "AllowTopBorderResize",
            typeof(Boolean),
            typeof(ResizeWindowBehavior),
            new UIPropertyMetadata(true));

        public static Boolean GetAllowTopBorderResize(DependencyObject obj)
        {
            return (Boolean)obj.GetValue(AllowTopBorderResizeProperty);
        }

        public static void SetAllowTopBorderResize(DependencyObject obj, Boolean value)
        {
            obj.SetValue(AllowTopBorderResizeProperty, value);
        }

        public static readonly DependencyProperty AllowBottomBorderResizeProperty = DependencyProperty.RegisterAttached(
            "AllowBottomBorderResize",
            typeof(Boolean),
            typeof(ResizeWindowBehavior),
            new UIPropertyMetadata(true));

        public static Boolean GetAllowBottomBorderResize(DependencyObject obj)
        {
            return (Boolean)obj.GetValue(AllowBottomBorderResizeProperty);
        }

        public static void SetAllowBottomBorderResize(DependencyObject obj, Boolean value)
        {
            obj.SetValue(AllowBottomBorderResizeProperty, value);
        }

        /// <summary>
        /// A plain dependency property on the behavior, not attached to the window; it sets the
        /// width of the grab band along each edge, 10 units on every side by default.
        /// </summary>
        public static readonly DependencyProperty ResizeMarginsProperty = DependencyProperty.Register(
            nameof(ResizeMargins),
            typeof(Thickness),
            typeof(ResizeWindowBehavior),
            new UIPropertyMetadata(new Thickness(10)));

        public Thickness ResizeMargins
        {
            get => (Thickness)GetValue(ResizeMarginsProperty);
            set => SetValue(ResizeMarginsProperty, value);
        }
        #endregion

        /// <summary>
        /// Current anchor pair; updated by the move handler only while the button is up, so a drag
        /// keeps the edges chosen at press time. Both None means the pointer is over no resize
        /// band.
        /// </summary>
        private HorizontalRegions _XAnchor = HorizontalRegions.None;
        private VerticalRegions _YAnchor = VerticalRegions.None;

        /// <summary>
        /// _originalPoint records the press position; _lastPoint is the previous screen point that
        /// each move's delta is measured from.
        /// </summary>
        private Point _originalPoint = DefaultPoint;
        private Point _lastPoint = DefaultPoint;

        /// <summary>
        /// Sentinel meaning no point is recorded; the resize handler replaces it with the first
        /// point it sees.
        /// </summary>
        private static readonly Point DefaultPoint = new Point(Double.MaxValue, Double.MaxValue);
        /// <summary>
        /// Cursor table keyed by horizontal then vertical region; a null entry clears
        /// Mouse.OverrideCursor so the normal cursor shows.
        /// </summary>
        private static readonly Dictionary<HorizontalRegions, Dictionary<VerticalRegions, Cursor>> _cursors = new Dictionary<HorizontalRegions, Dictionary<VerticalRegions, Cursor>>();

        private Boolean _isResizing = false;
        /// <summary>
        /// True from a press that starts a resize until the next button-up.
        /// </summary>
        public Boolean IsResizing => _isResizing;

        /// <summary>
        /// Holds every event subscription so that detaching can dispose them together.
        /// </summary>
        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();

        /// <summary>
        /// Fills all sixteen region combinations so the double index in UpdateMouseCursor always
        /// finds a key. Corners get diagonal cursors: top-left and bottom-right share SizeNWSE,
        /// top-right and bottom-left share SizeNESW.
        /// </summary>
        static ResizeWindowBehavior()
        {
            if (_cursors.Count == 0)
            {
                _cursors.Add(HorizontalRegions.None, new Dictionary<VerticalRegions, Cursor>());
                _cursors.Add(HorizontalRegions.Left, new Dictionary<VerticalRegions, Cursor>());
                _cursors.Add(HorizontalRegions.Middle, new Dictionary<VerticalRegions, Cursor>());
                _cursors.Add(HorizontalRegions.Right, new Dictionary<VerticalRegions, Cursor>());

                _cursors[HorizontalRegions.None][VerticalRegions.None] = null;
                _cursors[HorizontalRegions.None][VerticalRegions.Top] = Cursors.SizeNS;
                _cursors[HorizontalRegions.None][VerticalRegions.Center] = null;
                _cursors[HorizontalRegions.None][VerticalRegions.Bottom] = Cursors.SizeNS;

                _cursors[HorizontalRegions.Left][VerticalRegions.None] = Cursors.SizeWE;
                _cursors[HorizontalRegions.Left][VerticalRegions.Top] = Cursors.SizeNWSE;
                _cursors[HorizontalRegions.Left][VerticalRegions.Center] = Cursors.SizeWE;
                _cursors[HorizontalRegions.Left][VerticalRegions.Bottom] = Cursors.SizeNESW;

                _cursors[HorizontalRegions.Middle][VerticalRegions.None] = null;
                _cursors[HorizontalRegions.Middle][VerticalRegions.Top] = Cursors.SizeNS;
                _cursors[HorizontalRegions.Middle][VerticalRegions.Center] = null;
                _cursors[HorizontalRegions.Middle][VerticalRegions.Bottom] = Cursors.SizeNS;

                _cursors[HorizontalRegions.Right][VerticalRegions.None] = Cursors.SizeWE;
                _cursors[HorizontalRegions.Right][VerticalRegions.Top] = Cursors.SizeNESW;
                _cursors[HorizontalRegions.Right][VerticalRegions.Center] = Cursors.SizeWE;
                _cursors[HorizontalRegions.Right][VerticalRegions.Bottom] = Cursors.SizeNWSE;
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            RegisterReactiveEvents();
        }

        /// <summary>
        /// Subscriptions are disposed before the base class runs its detach logic.
        /// </summary>
        protected override void OnDetaching()
        {
            UnregisterReactiveEvents();

            base.OnDetaching();
        }

        /// <summary>
        /// Wires five subscriptions: a press with an anchor set starts resizing; a preview
        /// button-up while resizing stops it; leaving the window with the button up clears the
        /// anchors; and the shared move stream both updates anchors while the button is up and
        /// applies resize deltas while resizing.
        /// </summary>
        private void RegisterReactiveEvents()
        {
            //These events start the resize when true.
            _subscriptions.Add(AssociatedObject.ObserveMouseLeftButtonDownEvents()
                .Where(e => _XAnchor != HorizontalRegions.None || _YAnchor != VerticalRegions.None)
                .Subscribe(p => StartResizing()));

            //This event stops the resize when the mouse goes up while we're resizing.
            _subscriptions.Add(AssociatedObject.ObservePreviewMouseLeftButtonUpEvents()
                .Where(e => _isResizing)
                .Subscribe(p => StopResizing()));

            //This resets the mouse and stuff when the user mouses away.
            _subscriptions.Add(Observable.FromEventPattern<MouseEventHandler, MouseEventArgs>(
                    h => AssociatedObject.MouseLeave += h,
                    h => AssociatedObject.MouseLeave -= h
                )
                .Where(e => e.EventArgs.LeftButton != MouseButtonState.Pressed)
                .Subscribe(p =>
                {
                    // The filter skips this during a drag, so a pointer that leaves the window
                    // mid-resize does not drop the anchors.
                    _XAnchor = HorizontalRegions.None;
                    _YAnchor = VerticalRegions.None;

                    UpdateMouseCursor();
                }));

            // One move stream feeds two subscriptions: anchor detection while the button is up,
            // and resizing while _isResizing is set.
            var preview = AssociatedObject.ObserveMouseMoveEvents();

            _subscriptions.Add(preview
                .Where(e => GetEnableResize(AssociatedObject) && e.EventArgs.LeftButton != MouseButtonState.Pressed)
                .Subscribe(p =>
                {
                    //Don't check anything if the mouse is over a button
                    if ((AssociatedObject.InputHitTest(p.EventArgs.GetPosition(AssociatedObject)) as UIElement).TryFindParent<System.Windows.Controls.Primitives.ButtonBase>() != null)
                    {
                        // When TryFindParent finds a ButtonBase for the element under the pointer,
                        // no edge is armed, so a press there is not taken as the start of a
                        // resize.
                        _XAnchor = HorizontalRegions.None;
                        _YAnchor = VerticalRegions.None;
                    }
                    else
                    {
                        // Passes the screen point; GetMouseAnchorPoint converts it back to window
                        // coordinates itself.
                        GetMouseAnchorPoint(AssociatedObject.MouseScreenPoint(), out _XAnchor, out _YAnchor);
                    }

                    // Runs on every button-up move, so the cursor follows the pointer into and out
                    // of the bands.
                    UpdateMouseCursor();
                }));

            _subscriptions.Add(preview
                .Where(h => _isResizing)
                .Select(s => AssociatedObject.MouseScreenPoint())
                .Subscribe(
                    current =>
                    {
                        // A sentinel _lastPoint only records a baseline; the equality check below
                        // then returns without resizing.
                        if (_lastPoint == DefaultPoint)
                        {
                            _lastPoint = current;
                        }

                        // Zero-length moves change nothing, so they return before any size is
                        // written.
                        if (_lastPoint == current)
                        {
                            return;
                        }

                        // Delta is previous minus current, so moving right or down gives negative
                        // values. Example: last (100,50) and current (95,50) give delta (5,0).
                        Vector delta = _lastPoint - current;

                        //We don't care about the delta-x value unless we're gonna stretch.
                        if (_XAnchor == HorizontalRegions.None)
                        {
                            delta.X = 0;
                        }

                        //We don't care about the delta-y value unless we're gonna stretch.
                        if (_YAnchor == VerticalRegions.None)
                        {
                            delta.Y = 0;
                        }

                        // Left edge: a move of 5 to the left gives delta.X 5, so Left is asked to
                        // drop by 5; the Left setter widens the window by 5 and shifts it so the
                        // right edge stays put.
                        if (_XAnchor == HorizontalRegions.Left)
                        {
                            Left -= delta.X;
                        }

                        // Right edge: the position stays the same and Width grows by -delta.X, so
                        // a move of 5 to the right gives delta.X -5 and Width +5.
                        if (_XAnchor == HorizontalRegions.Right)
                        {
                            Width -= delta.X;
                        }

                        // Top and bottom mirror left and right through the Top and Height
                        // wrappers.
                        if (_YAnchor == VerticalRegions.Top)
                        {
                            Top -= delta.Y;
                        }

                        if (_YAnchor == VerticalRegions.Bottom)
                        {
                            Height -= delta.Y;
                        }

                        // Stored after the change is applied, so the next delta is measured from
                        // this move and not from the press point.
                        _lastPoint = current;
                    }
                ));
        }

        private void UnregisterReactiveEvents()
        {
            // Clear disposes each subscription and empties the set, so a later attach can add
            // fresh ones to the same instance.
            _subscriptions.Clear();
            
        }

        /// <summary>
        /// Does nothing when ContainsMousePoint reports false. Capturing the mouse keeps move and
        /// button-up events coming to the window while the pointer travels outside it, which the
        /// resize and stop subscriptions depend on.
        /// </summary>
        private void StartResizing()
        {
            if (!AssociatedObject.ContainsMousePoint())
            {
                return;
            }

            _originalPoint = AssociatedObject.MouseScreenPoint();
            // _lastPoint starts at the press point, so the first move gives a real delta.
            _lastPoint = _originalPoint;

            _isResizing = true;

            if (!AssociatedObject.IsMouseCaptured)
            {
                AssociatedObject.CaptureMouse();
            }

            UpdateMouseCursor();
        }

        /// <summary>
        /// Releases capture and returns every field to its idle value; the anchors are reset before
        /// UpdateMouseCursor, so the lookup for None/None yields null and clears the override.
        /// </summary>
        private void StopResizing()
        {
            if (AssociatedObject.IsMouseCaptured)
            {
                AssociatedObject.ReleaseMouseCapture();
            }

            _XAnchor = HorizontalRegions.None;
            _YAnchor = VerticalRegions.None;

            _originalPoint = DefaultPoint;
            _lastPoint = DefaultPoint;

            _isResizing = false;

            UpdateMouseCursor();
        }

        /// <summary>
        /// Outputs None for both axes when the pointer is outside the window or EnableResize is
        /// false. Otherwise the window area shrunk by ResizeMargins is the inner rectangle, and a
        /// coordinate at or beyond one of its edges selects that edge.
        /// </summary>
        private void GetMouseAnchorPoint(Point screen, out HorizontalRegions xAnchor, out VerticalRegions yAnchor)
        {
            xAnchor = HorizontalRegions.None;
            yAnchor = VerticalRegions.None;

            if (!AssociatedObject.ContainsMousePoint())
            {
                return;
            }

            if (!GetEnableResize(AssociatedObject))
            {
                return;
            }

            // Example: ActualWidth 800 with margins of 10 gives main.Left 10 and main.Right 790; X
            // 6 maps to Left, 795 to Right and 400 to None.
            Rect main = new Rect(
                ResizeMargins.Left,
                ResizeMargins.Top,
                AssociatedObject.ActualWidth - ResizeMargins.Left - ResizeMargins.Right,
                AssociatedObject.ActualHeight - ResizeMargins.Top - ResizeMargins.Bottom);

            // PointFromScreen converts to the window's own coordinate space, the same space as
            // ActualWidth and the margins.
            Point origin = AssociatedObject.PointFromScreen(screen);

            if (origin.X <= main.Left)
            {
                xAnchor = HorizontalRegions.Left;
            }
            else if (origin.X >= main.Right)
            {
                xAnchor = HorizontalRegions.Right;
            }

            if (origin.Y <= main.Top)
            {
                yAnchor = VerticalRegions.Top;
            }
            else if (origin.Y >= main.Bottom)
            {
                yAnchor = VerticalRegions.Bottom;
            }

            // Disallowed edges are cleared after detection rather than being skipped, so a corner
            // keeps whichever axis is still allowed.
            if (!GetAllowLeftBorderResize(AssociatedObject) && xAnchor == HorizontalRegions.Left)
            {
                xAnchor = HorizontalRegions.None;
            }

            if (!GetAllowRightBorderResize(AssociatedObject) && xAnchor == HorizontalRegions.Right)
            {
                xAnchor = HorizontalRegions.None;
            }

            if (!GetAllowTopBorderResize(AssociatedObject) && yAnchor == VerticalRegions.Top)
            {
                yAnchor = VerticalRegions.None;
            }

            if (!GetAllowBottomBorderResize(AssociatedObject) && yAnchor == VerticalRegions.Bottom)
            {
                yAnchor = VerticalRegions.None;
            }
        }

        private void UpdateMouseCursor()
        {
            // Mouse.OverrideCursor applies across the whole application, not just this window.
            Mouse.OverrideCursor = _cursors[_XAnchor][_YAnchor];
        }
        /// <summary>
        /// Moving the left edge changes Width first, with a positive move shrinking it. The window
        /// then shifts only by the width actually gained or lost, so MinWidth clamping keeps the
        /// right edge fixed. Example: Width 300, MinWidth 250 and a value of Left+80 ask for Width
        /// 220, get 250, and Left moves by 50.
        /// </summary>
        public Double Left
        {
            // Reads 0 when no window is attached.
            get => AssociatedObject == null ? 0 : AssociatedObject.Left;
            set
            {
                if (Left == value)
                {
                    return;
                }

                Double delta = value - Left;
                Double originalWidth = Width;
                
                Width = Width - delta;

                // Nothing moves if Width could not change, for instance when it is already at
                // MinWidth.
                if (Width == originalWidth)
                {
                    return;
                }

                AssociatedObject.Left = Left + (originalWidth - Width);
            }
        }

        /// <summary>
        /// Same scheme as Left, applied to the top edge with Height and MinHeight.
        /// </summary>
        public Double Top
        {
            get => AssociatedObject == null ? 0 : AssociatedObject.Top;
            set
            {
                if (Top == value)
                {
                    return;
                }

                Double delta = value - Top;
                Double originalHeight = Height;

                Height = Height - delta;

                if (Height == originalHeight)
                {
                    return;
                }

                AssociatedObject.Top = Top + (originalHeight - Height);
            }
        }

        public Double Width
        {
            // Falls back to ActualWidth when Width is NaN (auto-sized), so deltas start from the
            // rendered size.
            get => AssociatedObject == null ? 0 : (Double.IsNaN(AssociatedObject.Width) ? AssociatedObject.ActualWidth : AssociatedObject.Width);
            set
            {
                // Returns when the clamped target equals the current width or no window is
                // attached. Double.Equals treats NaN as equal to itself, so a NaN MinWidth, as
                // when no window is attached, skips the clamp.
                if ((!MinWidth.Equals(Double.NaN) && Width == Math.Max(MinWidth, value)) || AssociatedObject == null)
                {
                    return;
                }

                if (!MinWidth.Equals(Double.NaN))
                {
                    AssociatedObject.Width = Math.Max(MinWidth, value);
                }
                else
                {
                    AssociatedObject.Width = value;
                }
            }
        }

        public Double Height
        {
            // Falls back to ActualHeight when Height is NaN, as Width does.
            get => AssociatedObject == null ? 0 : (Double.IsNaN(AssociatedObject.Height) ? AssociatedObject.ActualHeight : AssociatedObject.Height);
            set
            {
                if ((!MinHeight.Equals(Double.NaN) && Height == Math.Max(MinHeight, value)) || AssociatedObject == null)
                {
                    return;
                }

                if (!MinHeight.Equals(Double.NaN))
                {
                    AssociatedObject.Height = Math.Max(MinHeight, value);
                }
                else
                {
                    AssociatedObject.Height = value;
                }

                // When a SnapWindowBehaviour is attached and reports the window snapped, a height
                // change turns its ForceSnapToHeight off.
                SnapWindowBehaviour snapWindowBehaviour = AssociatedObject.GetBehavior<SnapWindowBehaviour>();
                if (snapWindowBehaviour != null && SnapWindowBehaviour.GetIsSnapped(AssociatedObject))
                {
                    snapWindowBehaviour.ForceSnapToHeight = false;
                }
            }
        }

        /// <summary>
        /// NaN when no window is attached, which the Width and Height setters treat as having no
        /// minimum.
        /// </summary>
        public Double MinWidth => AssociatedObject?.MinWidth ?? Double.NaN;

        public Double MinHeight => AssociatedObject?.MinHeight ?? Double.NaN;
    }
}
