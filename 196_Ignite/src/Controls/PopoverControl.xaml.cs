/*
 * Popover that holds subtree mouse capture while visible, so clicks anywhere reach it, and raises
 * DismissPopover when a click lands outside it or capture is lost unexpectedly. Showing the
 * control takes capture and hiding it releases capture. _intendedLossOfCapture tells the
 * capture-change handler whether a loss came from one of these deliberate releases. When capture
 * moves to an element inside the popover, it is reclaimed two seconds later.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ignite.Extensibility.Utilities;
using System.Reactive.Linq;

// ReSharper disable once CheckNamespace
namespace Ignite.Controls
{
    public partial class PopoverControl
    {
        public PopoverControl()
        {
            this.InitializeComponent();

            this.IsVisibleChanged += OnIsVisibleChanged;
            this.IsMouseCapturedChanged += OnIsMouseCapturedChanged;
            this.MouseDown += OnMouseDown;
        }

        public event EventHandler DismissPopover;

        private void OnIsMouseCapturedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DependencyObject containsMouseCaptured = null;

            if (Mouse.Captured != null)
            {
                // A common ancestor equal to this means the captured element lies within the
                // popover's visual tree.
                containsMouseCaptured = FindCommonVisualAncestor(Mouse.Captured as DependencyObject);

                // These two named confirm-delete buttons count as inside the popover even when
                // they are outside its visual tree.
                if (containsMouseCaptured == null && Mouse.Captured is Button)
                    if (((Button)Mouse.Captured).Name == "ConfirmDeleteNo" || ((Button)Mouse.Captured).Name == "ConfirmDeleteYes")
                        containsMouseCaptured = this;
            }

            // Capture was lost without a deliberate release and not to a descendant, so the
            // popover re-captures and asks its owner to dismiss.
            if ((bool)e.NewValue == false && _intendedLossOfCapture == false && containsMouseCaptured != this)
            {
                Mouse.Capture(this, CaptureMode.SubTree);

                if (this.DismissPopover != null)
                    this.DismissPopover(this, null);
            }

            else if (containsMouseCaptured == this && Mouse.Captured != this)
            {
                // Observable.Timer fires off the UI thread, so the re-capture is handed to
                // App.ExecuteOnUIThread.
                Observable.Timer(TimeSpan.FromMilliseconds(2000)).Subscribe(t =>
                {
                    App.ExecuteOnUIThread = (Action)(() =>
                    {
                        Mouse.Capture(this, CaptureMode.SubTree);
                    });
                });
            }
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                _intendedLossOfCapture = false;
                Mouse.Capture(this, CaptureMode.SubTree);
            }
            else
            {
                _intendedLossOfCapture = true;
                Mouse.Capture(null);
            }
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Subtree capture routes outside clicks here; a click beyond the bounds releases
            // capture deliberately before dismissing.
            if (!(sender as FrameworkElement).ContainsMousePoint())
            {
                _intendedLossOfCapture = true;
                Mouse.Capture(null);

                if (this.DismissPopover != null)
                    this.DismissPopover(this, null);
            }
        }

        private bool _intendedLossOfCapture;
    }
}
