using System;
using System.Windows;
using Ignite.Extensibility.EventArguments;
using Ignite.Extensibility.Utilities;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// Describes a <see cref="System.Windows.Window"/> that attaches itself to an external window when the window is snapped to it.
    /// </summary>
    /// <remarks>This uses the <see cref="MoveWindowBehaviour"/> class to test for windows that are associated with one another and determined if the associated window should also be moved with the primary window.</remarks>
    public class SnapWindowBehaviour : SelfReferencingBehaviour<Window>
    {
        #region DragSnapToDistance Property

        public static readonly DependencyProperty DragSnapToDistanceProperty =
            DependencyProperty.Register("DragSnapToDistance", typeof(Double), typeof(SnapWindowBehaviour), new UIPropertyMetadata(20d));

        /// <summary>
        /// Gets or sets the snap to distance.
        /// </summary>
        /// <value>The snap to distance.</value>
        public Double DragSnapToDistance
        {
            get { return (Double)GetValue(DragSnapToDistanceProperty); }
            set { SetValue(DragSnapToDistanceProperty, value); }
        }

        #endregion

        #region AllowsDragSnap Property

        public static readonly DependencyProperty AllowsDragSnapProperty =
            DependencyProperty.RegisterAttached("AllowsDragSnap", typeof(Boolean), typeof(SnapWindowBehaviour), new UIPropertyMetadata(true));

        public static Boolean GetAllowsDragSnap(DependencyObject obj)
        {
            return (Boolean)obj.GetValue(AllowsDragSnapProperty);
        }

        public static void SetAllowsDragSnap(DependencyObject obj, bool value)
        {
            obj.SetValue(AllowsDragSnapProperty, value);
        }

        #endregion

        #region ForceSnapToHeight Property
        public static readonly DependencyProperty ForceSnapToHeightProperty =
            DependencyProperty.Register("ForceSnapToHeight", typeof(Boolean), typeof(SnapWindowBehaviour), new UIPropertyMetadata(true));

        /// <summary>
        /// Gets or sets a value indicating whether snap to height only.
        /// </summary>
        /// <value><c>true</c> if snap only to same height; otherwise, <c>false</c>.</value>
        public Boolean ForceSnapToHeight
        {
            get { return (Boolean)GetValue(ForceSnapToHeightProperty); }
            set { SetValue(ForceSnapToHeightProperty, value); }
        }

        #endregion

        #region SnapToWindow Property

        /// <summary>
        /// This property is private, so the window to snap to is set only through SetSnapToWindow.
        /// </summary>
        private static readonly DependencyProperty SnapToWindowProperty =
            DependencyProperty.RegisterAttached("SnapToWindow", typeof(Window), typeof(SnapWindowBehaviour),
                                                new PropertyMetadata(null));

        public static Window GetSnapToWindow(Window window)
        {
            return (Window)window.GetValue(SnapToWindowProperty);
        }

        public static void SetSnapToWindow(Window window, Window value)
        {
            window.SetValue(SnapToWindowProperty, value);
        }

        #endregion

        #region IsSnapped Property

        private static readonly DependencyProperty IsSnappedProperty =
            DependencyProperty.RegisterAttached("IsSnapped", typeof(Boolean), typeof(SnapWindowBehaviour),
                                                new PropertyMetadata(false, OnIsSnappedChanged));

        public static Boolean GetIsSnapped(Window window)
        {
            return (Boolean)window.GetValue(IsSnappedProperty);
        }

        public static void SetIsSnapped(Window window, Boolean value)
        {
            // Setting the same value again does nothing, so SnapOn and SnapOff run only on a real
            // change.
            if (GetIsSnapped(window) == value)
                return;
            window.SetValue(IsSnappedProperty, value);
        }

        private static void OnIsSnappedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // SnapOn and SnapOff run only when the window carries this behaviour; without it,
            // IsSnapped changes but nothing else happens.
            var behavior = GetSourceBehavior<SnapWindowBehaviour>((Window)sender);
            if (behavior != null)
                if ((bool)e.NewValue)
                    behavior.SnapOn();
                else
                    behavior.SnapOff();
        }
        #endregion

        #region AssociatedMoveWindowBehavior Property

        public static readonly DependencyProperty AssociatedMoveWindowBehaviorProperty =
            DependencyProperty.RegisterAttached("AssociatedMoveWindowBehavior", typeof(MoveWindowBehaviour), typeof(SnapWindowBehaviour), new UIPropertyMetadata(null));

        public static MoveWindowBehaviour GetAssociatedMoveWindowBehavior(DependencyObject obj)
        {
            return (MoveWindowBehaviour)obj.GetValue(AssociatedMoveWindowBehaviorProperty);
        }

        private static void SetAssociatedMoveWindowBehavior(DependencyObject obj, MoveWindowBehaviour value)
        {
            obj.SetValue(AssociatedMoveWindowBehaviorProperty, value);
        }

        #endregion

        /// <summary>
        /// Pairs with the move behavior.
        /// </summary>
        /// <param name="behavior">The behavior.</param>
        public void PairWithMoveBehavior(MoveWindowBehaviour behavior)
        {
            // Pairing is skipped when the same MoveWindowBehaviour is already paired or when the
            // window sets AllowsDragSnap to false.
            if (GetAssociatedMoveWindowBehavior(AssociatedObject) == behavior)
                return;
            if (!GetAllowsDragSnap(AssociatedObject))
                return;
            SetAssociatedMoveWindowBehavior(AssociatedObject, behavior);
        }

        /// <summary>
        /// Unpairs with the move behavior.
        /// </summary>
        /// <param name="behavior">The behavior.</param>
        public void UnpairWithMoveBehavior(MoveWindowBehaviour behavior)
        {
            // Only the behaviour that is paired now can unpair itself, so a stale behaviour cannot
            // clear a newer pairing.
            if (GetAssociatedMoveWindowBehavior(AssociatedObject) != behavior)
                return;
            SetAssociatedMoveWindowBehavior(AssociatedObject, null);
        }

        /// <summary>
        /// Called when after the behavior is attached to the <seealso cref="P:AssociatedObject"/>, but before it has been loaded.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the <seealso cref="P:AssociatedObject"/></remarks>
        protected override void OnAttached()
        {
            base.OnAttached();
            PairWithMoveBehavior();
        }

        /// <summary>
        /// Called when the behavior is being detached from its <seealso cref="P:AssociatedObject"/>, but before it has actually occurred.
        /// </summary>
        /// <remarks>
        /// Override this to unhook functionality from the <seealso cref="P:AssociatedObject"/></remarks>
        protected override void OnDetaching()
        {
            // Unsnapping first takes the window off the target's tracking list and turns moving
            // back on before the pairing is cleared.
            SnapOff();
            UnpairWithMoveBehavior();
            base.OnDetaching();
        }

        /// <summary>
        /// Called when [moving].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Ignite.Extensibility.EventArguments.MovingEventArgs"/> instance containing the event data.</param>
        private void OnMoving(object sender, MovingEventArgs e)
        {
            // Snapping depends on the mouse position, not the window edge. The checks below change
            // IsSnapped only when it differs from canSnap.
            var canSnap = CanSnap(AssociatedObject.MouseScreenPoint());
            if (GetIsSnapped(AssociatedObject) && !canSnap)
                SetIsSnapped(AssociatedObject, false);
            if (GetIsSnapped(AssociatedObject) == false && canSnap)
                SetIsSnapped(AssociatedObject, true);
        }

        private bool CanSnap(Point location)
        {
            var snappedTo = GetSnapToWindow(AssociatedObject);
            if (snappedTo == null)
                return false;
            // Only the horizontal mouse position near the target's left edge is tested. With Left
            // 500 and the default distance 20, X from 480 to 520 counts.
            return location.X >= snappedTo.Left - DragSnapToDistance && location.X <= snappedTo.Left + DragSnapToDistance;
        }

        /// <summary>
        /// Snaps the on.
        /// </summary>
        private void SnapOn()
        {
            // SnapOn runs only when IsSnapped becomes true, which needs a target from CanSnap, but
            // setting IsSnapped directly with no target would fail at GetBehavior below.
            var targetWindow = GetSnapToWindow(AssociatedObject);
            // Snapping always sets ForceSnapToHeight to true, overwriting any value set before.
            ForceSnapToHeight = true;
            // While snapped the window stops moving on its own and is moved through the target
            // window's TrackWithBehavior instead.
            if (GetAssociatedMoveWindowBehavior(AssociatedObject) != null)
                MoveWindowBehaviour.SetIsMoveEnabled(AssociatedObject, false);
            var currentTrackingBehaviour = targetWindow.GetBehavior<TrackWithBehavior>();
            if (currentTrackingBehaviour != null)
                currentTrackingBehaviour.AddItemToTrack(AssociatedObject);
        }

        /// <summary>
        /// Snaps the off.
        /// </summary>
        private void SnapOff()
        {
            var targetWindow = GetSnapToWindow(AssociatedObject);
            if (targetWindow == null)
                return;
            var currentTrackingBehaviour = targetWindow.GetBehavior<TrackWithBehavior>();
            if (currentTrackingBehaviour != null)
                currentTrackingBehaviour.RemoveItemToTrack(AssociatedObject);
            if (GetAssociatedMoveWindowBehavior(AssociatedObject) != null)
                MoveWindowBehaviour.SetIsMoveEnabled(AssociatedObject, true);
        }

        private void PairWithMoveBehavior()
        {
            var behavior = AssociatedObject.GetBehavior<MoveWindowBehaviour>();
            if (behavior == null)
                return;
            PairWithMoveBehavior(behavior);
        }

        private void UnpairWithMoveBehavior()
        {
            var behavior = AssociatedObject.GetBehavior<MoveWindowBehaviour>();
            if (behavior == null)
                return;
            UnpairWithMoveBehavior(behavior);
        }
    }
}
