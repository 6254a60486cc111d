/*
 * Shows and hides a WPF element by fading its opacity, driven by the IsPopupVisible attached
 * property set on that element. When the property changes, the static callback finds the behavior
 * attached to the element and calls UpdateVisibility, which raises PopupVisibilityChanged and then
 * runs the intro or exit storyboard built in OnAttached. The exit storyboard's Completed handler
 * collapses the element only while _exitInProgress is set, and an intro that interrupts an exit
 * clears that flag and stops the exit. With AllowsSelfDismissal, clicks elsewhere in the parent
 * window set IsPopupVisible to false, which re-enters the same path.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;
using jaltaRen.Framework.Common.Logging;
using System.Reactive.Linq;

using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using Ignite.Extensibility.Utilities;
using Ignite.Extensibility.UI;



namespace Ignite.Extensibility.Behaviours
{
    public class PopupBehavior : SelfReferencingBehaviour<System.Windows.FrameworkElement>
    {
        // Using a DependencyProperty as the backing store for IsPopupVisible.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsPopupVisibleProperty =
            DependencyProperty.RegisterAttached("IsPopupVisible", typeof(bool), typeof(PopupBehavior), new UIPropertyMetadata(false, OnIsPopupVisibilityChanged));

        /// <summary>
        /// When true, the meaning of IsPopupVisible is reversed: the element is shown while the
        /// property is false and hidden while it is true.
        /// </summary>
        public static readonly DependencyProperty InvertedProperty =
          DependencyProperty.Register("Inverted", typeof(bool), typeof(PopupBehavior), new UIPropertyMetadata(false));


        /// <summary>
        /// Read only in OnAttached, so changing it after attachment does not create or remove the
        /// exit storyboard.
        /// </summary>
        public static readonly DependencyProperty AllowExitAnimationProperty =
          DependencyProperty.Register("AllowExitAnimation", typeof(bool), typeof(PopupBehavior), new UIPropertyMetadata(true));

        /// <summary>
        /// Read only in OnAttached; it decides once whether outside clicks are observed.
        /// </summary>
        public static readonly DependencyProperty AllowsSelfDismissalProperty =
          DependencyProperty.Register("AllowsSelfDismissal", typeof(bool), typeof(PopupBehavior), new UIPropertyMetadata(true));
        
        /// <summary>
        /// Carries the attached property's current value; PopupHost subscribes to it to copy the
        /// value back into its ShowPopup property.
        /// </summary>
        public event EventHandler<PopupVisibilityChangedArgs> PopupVisibilityChanged;

        public static bool GetIsPopupVisible(System.Windows.DependencyObject obj)
        {
            return (bool)obj.GetValue(IsPopupVisibleProperty);
        }

        public static void SetIsPopupVisible(System.Windows.DependencyObject obj, bool value)
        {
            obj.SetValue(IsPopupVisibleProperty, value);
        }

        /// <summary>
        /// A static method which gets called when the IsPopupVisible attached property has a changed value.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnIsPopupVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == e.OldValue)
                return;

            // The attached property lives on the element, so the behavior instance is looked up
            // from it; if none is found, the change is ignored.
            var behavior = GetSourceBehavior<PopupBehavior>(d as FrameworkElement);
            if (behavior != null)
            {
                behavior.UpdateVisibility((bool)e.NewValue);
            }
        }


        public bool Inverted
        {
            get
            {
                return (bool)base.GetValue(InvertedProperty);
            }
            set
            {
                base.SetValue(InvertedProperty, value);
            }
        }

        public bool AllowExitAnimation
        {
            get
            {
                return (bool)base.GetValue(AllowExitAnimationProperty);
            }
            set
            {
                base.SetValue(AllowExitAnimationProperty, value);
            }
        }

        public bool AllowsSelfDismissal
        {
            get
            {
                return (bool)base.GetValue(AllowsSelfDismissalProperty);
            }
            set
            {
                base.SetValue(AllowsSelfDismissalProperty, value);
            }
        }

        /// <summary>
        /// Both storyboards are built once per attachment and target the associated element's
        /// Opacity; the exit one stays null when AllowExitAnimation is false.
        /// </summary>
        private System.Windows.Media.Animation.Storyboard _opacityIntroAnimationStoryboard;
        private System.Windows.Media.Animation.Storyboard _opacityExitAnimationStoryboard;
        /// <summary>
        /// True from the start of an exit fade until it completes or an intro cancels it; during
        /// that time the element is still Visible.
        /// </summary>
        private bool _exitInProgress;

        /// <summary>
        /// Subscription to window clicks, kept so OnDetaching can dispose it.
        /// </summary>
        private IDisposable _observingPreviewMouseLeftButtonDownEvents;

        protected override void OnAttached()
        {
            base.OnAttached();

            // Opacity snaps to 0 at the start, then eases out to 1 over 0.5 seconds.
            DoubleAnimationUsingKeyFrames introKeyFrameAnimation = new DoubleAnimationUsingKeyFrames()
            {
                KeyFrames = new DoubleKeyFrameCollection()
                {
                    new DiscreteDoubleKeyFrame() { KeyTime = TimeSpan.FromSeconds(0.0), Value = 0.0 },
                    new EasingDoubleKeyFrame() { KeyTime = TimeSpan.FromSeconds(0.5), Value = 1.0, EasingFunction = new System.Windows.Media.Animation.QuadraticEase() { EasingMode = System.Windows.Media.Animation.EasingMode.EaseOut } },
                }
            };

            this._opacityIntroAnimationStoryboard = new System.Windows.Media.Animation.Storyboard();
            this._opacityIntroAnimationStoryboard.Children.Add(introKeyFrameAnimation);

            Storyboard.SetTarget(introKeyFrameAnimation, base.AssociatedObject);
            Storyboard.SetTargetProperty(introKeyFrameAnimation, new PropertyPath("Opacity"));

            if (AllowExitAnimation)
            {
                // Opacity snaps to 1, then eases out to 0 over 0.25 seconds.
                DoubleAnimationUsingKeyFrames exitKeyFrameAnimation = new DoubleAnimationUsingKeyFrames()
                {
                    KeyFrames = new DoubleKeyFrameCollection()
                    {
                        new DiscreteDoubleKeyFrame() { KeyTime = TimeSpan.FromSeconds(0.0), Value = 1.0 },
                        new EasingDoubleKeyFrame() { KeyTime = TimeSpan.FromSeconds(0.25), Value = 0.0, EasingFunction = new System.Windows.Media.Animation.QuadraticEase() { EasingMode = System.Windows.Media.Animation.EasingMode.EaseOut } },
                    }
                };

                this._opacityExitAnimationStoryboard = new System.Windows.Media.Animation.Storyboard();
                this._opacityExitAnimationStoryboard.Children.Add(exitKeyFrameAnimation);

                Storyboard.SetTarget(exitKeyFrameAnimation, base.AssociatedObject);
                Storyboard.SetTargetProperty(exitKeyFrameAnimation, new PropertyPath("Opacity"));
                

                Observable.FromEventPattern<EventHandler, EventArgs>(
                        h => this._opacityExitAnimationStoryboard.Completed += h,
                        h => this._opacityExitAnimationStoryboard.Completed -= h)
                    .Subscribe(p =>
                    {
                        // Only an exit that was not superseded collapses the element, so a popup
                        // reopened mid-fade is not hidden.
                        if (!this._exitInProgress)
                            return;

                        this._exitInProgress = false;
                        base.AssociatedObject.Visibility = System.Windows.Visibility.Collapsed;
                    });

            }

            // Initial state is set without animation; for example, visible and not inverted gives
            // opacity 1, while inverted gives opacity 0.
            if (!PopupBehavior.GetIsPopupVisible(base.AssociatedObject))
            {
                base.AssociatedObject.Opacity = Inverted ? 1 : 0;
                
            }
            else
            {
                base.AssociatedObject.Opacity = Inverted ? 0 : 1;
            }

            // Truth table: visible and not inverted gives Visible, visible and inverted gives
            // Collapsed, hidden and not inverted gives Collapsed, hidden and inverted gives
            // Visible.
            base.AssociatedObject.Visibility = GetIsPopupVisible(base.AssociatedObject) ? Inverted ? Visibility.Collapsed : Visibility.Visible : Inverted ? Visibility.Visible : Visibility.Collapsed;


            if (AllowsSelfDismissal)
            {
                // The window is looked up once during attachment; if the element has no Window
                // ancestor then, self-dismissal is never set up.
                var window = base.AssociatedObject.TryFindParent<Window>();
                if (window == null)
                    return;

                this._observingPreviewMouseLeftButtonDownEvents = window.ObservePreviewMouseLeftButtonDownEvents()
                    .Where(p => GetIsPopupVisible(base.AssociatedObject))
                    .Subscribe(p =>
                {
                    // A click outside the element's bounds clears IsPopupVisible, which leads back
                    // through the change callback to the exit animation.
                    if (!base.AssociatedObject.ContainsMousePoint())
                    {
                        SetIsPopupVisible(base.AssociatedObject, false);
                    }

                });
            }
        }

        protected override void OnDetaching()
        {
            if (this._observingPreviewMouseLeftButtonDownEvents != null)
                this._observingPreviewMouseLeftButtonDownEvents.Dispose();

            base.OnDetaching();
        }

        /// <summary>
        /// Updates the visibility of the associated object
        /// </summary>
        /// <param name="newValue"></param>
        private void UpdateVisibility(bool newValue)
        {
            // Raised before any animation decision, so listeners hear every change even when no
            // animation runs.
            if (this.PopupVisibilityChanged != null)
            {
                this.PopupVisibilityChanged(this, new PopupVisibilityChangedArgs()
                {
                    IsPopupVisible = GetIsPopupVisible(base.AssociatedObject)
                });                
            }

            // Intro runs when the element should show and is either not Visible or still fading
            // out; for example, not inverted, newValue true and Collapsed starts the intro.
            bool doIntroAnimation = ((Inverted ? !newValue : newValue) && (base.AssociatedObject.Visibility != Visibility.Visible || this._exitInProgress));
            // Exit runs when the element should hide and is currently Visible.
            bool doExitAnimation = ((Inverted ? newValue : !newValue) && base.AssociatedObject.Visibility == Visibility.Visible);

            if (!doIntroAnimation && !doExitAnimation)
                return;

            if (doIntroAnimation)
            {
                // Stopping the exit here keeps its Completed handler from collapsing the element,
                // and clearing the flag first also makes that handler return early.
                if (this._exitInProgress)
                {
                    this._exitInProgress = false;
                    this._opacityExitAnimationStoryboard.Stop(base.AssociatedObject);
                }

                base.AssociatedObject.Visibility = Visibility.Visible;

                // Passing true makes the storyboard controllable, which Stop and SkipToFill on the
                // same element require.
                this._opacityIntroAnimationStoryboard.Begin(base.AssociatedObject, true);

                // When AllowAnimations returns false, SkipToFill jumps to the final opacity so the
                // change takes effect immediately.
                if (!UniversalResources.AllowAnimations())
                {
                    this._opacityIntroAnimationStoryboard.SkipToFill(base.AssociatedObject);
                }
            }

            if (doExitAnimation)
            {
                if (this._opacityExitAnimationStoryboard != null)
                {
                    this._exitInProgress = true;
                    this._opacityExitAnimationStoryboard.Begin(base.AssociatedObject, true);

                    if (!UniversalResources.AllowAnimations())
                    {
                        this._opacityExitAnimationStoryboard.SkipToFill(base.AssociatedObject);
                    }
                }
                else
                {
                    // Without an exit storyboard the element is collapsed at once instead of
                    // fading.
                    base.AssociatedObject.Opacity = Inverted ? 0 : 1;
                    base.AssociatedObject.Visibility = Visibility.Collapsed;
                }
            }
        }
    }

    public class PopupVisibilityChangedArgs : EventArgs
    {
        public bool IsPopupVisible { get; set; }
    }
}
