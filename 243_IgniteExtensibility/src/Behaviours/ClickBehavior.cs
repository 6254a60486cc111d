/*
 * Raises Click when the left button is both pressed and released over the element, each position
 * checked with ContainsMousePoint. Rx subscriptions to the preview mouse events are created on
 * attach and disposed on detach.
 */
using Ignite.Extensibility.Utilities;
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;

namespace Ignite.Extensibility.Behaviours
{
    public class ClickBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        public event EventHandler Click;

        #region Behavior Overrides

        protected override void OnAttached()
        {
            base.OnAttached();
            RegisterReactiveEvents();
        }

        protected override void OnDetaching()
        {
            UnregisterReactiveEvents();
            base.OnDetaching();
        }

        #endregion

        void RegisterReactiveEvents()
        {
            //I'm doing it this way because I want the click to fire on mouse up; clickBehavior is worked into other behaviors,
            //so I need something I can start at mouse down and stop at mouse up.
            _mouseDownSubscription = Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(h => AssociatedObject.PreviewMouseLeftButtonDown += h, h => AssociatedObject.PreviewMouseLeftButtonDown -= h)
                .Subscribe(p =>
                {
                    // A press outside the element does not arm the click.
                    if (AssociatedObject.ContainsMousePoint())
                        _mointoringClick = true;
                });

            // Mouse-up events pass only while a press on the element has armed the flag.
            _mouseUpSubscription = Observable.Where(Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(h => AssociatedObject.PreviewMouseLeftButtonUp += h, h => AssociatedObject.PreviewMouseLeftButtonUp -= h), e => _mointoringClick)
                .Subscribe(p =>
                {
                    // The flag is cleared before the position check, so a release outside the
                    // element disarms it and a new press is needed.
                    _mointoringClick = false;
                    if (AssociatedObject.ContainsMousePoint() && Click != null)
                        Click(this, null);
                });
        }

        void UnregisterReactiveEvents()
        {
            if (_mouseDownSubscription != null)
                _mouseDownSubscription.Dispose();
            if (_mouseUpSubscription != null)
                _mouseUpSubscription.Dispose();
            // Nulling the fields makes a second unregister do nothing.
            _mouseDownSubscription = null;
            _mouseUpSubscription = null;
        }

        bool _mointoringClick;
        IDisposable _mouseDownSubscription;
        IDisposable _mouseUpSubscription;
    }
}
