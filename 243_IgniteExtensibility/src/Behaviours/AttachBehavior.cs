/*
 * Puts a window's item model back into a host container's item collection and closes the window
 * when the left mouse button is released over that container while it is visible. The container
 * and the model are set on the window through two attached properties. Setting or clearing the
 * container starts or stops the mouse-up subscription, which is also started on attach. AttachItem
 * either appends the model or inserts it before a given item, and remembers the last target so a
 * repeated request for the same spot is ignored.
 */
using Ignite.Extensibility.Utilities;
using System;
using System.Reactive.Linq;
using System.Windows;

namespace Ignite.Extensibility.Behaviours
{
    public class AttachBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        #region Dependency Properties

        /// <summary>
        /// Only an element that already has an attached AttachBehavior reacts to a change here;
        /// other elements just store the value.
        /// </summary>
        public static readonly DependencyProperty TearOffHostContainerProperty = DependencyProperty.RegisterAttached("TearOffHostContainer", typeof(FrameworkElement), typeof(AttachBehavior), new UIPropertyMetadata(null, OnTearOffHostContainerChanged));
        public static FrameworkElement GetTearOffHostContainer(DependencyObject obj)
        {
            return (FrameworkElement)obj.GetValue(TearOffHostContainerProperty);
        }

        public static void SetTearOffHostContainer(DependencyObject obj, FrameworkElement value)
        {
            obj.SetValue(TearOffHostContainerProperty, value);
        }

        static void OnTearOffHostContainerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == e.NewValue) return;

            var sourceBehavior = GetSourceBehavior<AttachBehavior>(d as FrameworkElement);
            // Without a behavior, or before it is attached, there is nothing to subscribe;
            // OnAttached registers later instead.
            if (sourceBehavior == null || sourceBehavior.AssociatedObject == null) return;

            if (e.NewValue != null)
                sourceBehavior.RegisterRx();
            else
                sourceBehavior.UnregisterRx();
        }

        public static readonly DependencyProperty AttachModelProperty = DependencyProperty.RegisterAttached("AttachModel", typeof(object), typeof(AttachBehavior), new UIPropertyMetadata(null));
        public static object GetAttachModel(DependencyObject obj)
        {
            return obj.GetValue(AttachModelProperty);
        }

        public static void SetAttachModel(DependencyObject obj, object value)
        {
            obj.SetValue(AttachModelProperty, value);
        }

        #endregion
        #region Behavior Overrides

        protected override void OnAttached()
        {
            base.OnAttached();
            RegisterRx();
        }

        #endregion

        System.IDisposable _moveWithinHostEvents;
        System.IDisposable _leaveHostEvents;

        void RegisterRx()
        {
            // The subscription is only set up when the window also carries a MoveWindowBehaviour;
            // otherwise releasing the mouse over the host does nothing.
            var moveBehavior = AssociatedObject.GetBehavior<MoveWindowBehaviour>();
            if (moveBehavior == null) return;

            // Disposing the earlier subscription first keeps repeated calls, such as a container
            // change, from stacking a second handler.
            UnregisterRx();
            //close the window when it is dropped on the host container
            _moveWithinHostEvents = AssociatedObject.ObservePreviewMouseLeftButtonUpEvents()
                .Where(e =>
                {
                    // The container is read at each mouse-up, not at registration, so a later
                    // change to it takes effect at once.
                    var container = GetTearOffHostContainer(AssociatedObject);
                    if (container == null) return false;
                    return container.IsVisible;
                })
                .Subscribe(p =>
                {
                    if (GetTearOffHostContainer(AssociatedObject).ContainsMousePoint())
                    {
                        // The subscription is dropped before Close so that no further mouse-up is
                        // handled while the window shuts.
                        UnregisterRx();
                        (AssociatedObject as Window).Close();
                    }
                });
        }

        void UnregisterRx()
        {
            if (_moveWithinHostEvents != null)
                _moveWithinHostEvents.Dispose();
            if (_leaveHostEvents != null)
                _leaveHostEvents.Dispose();
        }


        /// <summary>
        /// Appends the model to the end of the collection, then closes the window.
        /// </summary>
        public void AttachItem()
        {
            AttachItem(null);
            UnregisterRx();
            (AssociatedObject as Window).Close();
        }

        /// <summary>
        /// The last insertBefore value used, so the same move is not repeated on the next call.
        /// </summary>
        object _lastInsertBefore;
        public void AttachItem(object insertBefore)
        {
            if (AssociatedObject == null) return;
            var hostContainer = GetTearOffHostContainer(AssociatedObject);
            if (hostContainer == null) return;

            var item = GetAttachModel(AssociatedObject);
            var itemCollection = TearOffBehavior.GetItemModels(hostContainer);

            // An item already in the collection is removed first, so IndexOf below sees the list
            // without it.
            if (itemCollection.Contains(item))
            {
                if (insertBefore == item && item != null)
                    return;

                //this is a silly hack to prevent a flicker from firing twice
                if (_lastInsertBefore == insertBefore)
                    return;
                itemCollection.Remove(item);
            }

            if (insertBefore == null)
            {
                itemCollection.Add(item);
            }
            else
            {
                // Example: with [A,X,B,C], moving X before C removes X to get [A,B,C]; C is then
                // at index 2, giving [A,B,X,C].
                var index = itemCollection.IndexOf(insertBefore);
                itemCollection.Insert(index, item);
            }

            hostContainer.GetBehavior<TearOffBehavior>().WindowFactory.CollapseOnReattach(AssociatedObject as Window);
            // Forces a layout pass so the reinserted item is measured and arranged right away.
            hostContainer.UpdateLayout();

            _lastInsertBefore = insertBefore;
        }
    }
}
