/*
 * Shows and hides a FrameworkElement with opacity fades driven by the Reveal attached property. On
 * attach it builds a fade-in storyboard and, if AllowExitAnimation is true, a fade-out storyboard,
 * both AnimationLength seconds long, then sets the starting Opacity and Visibility from Reveal.
 * Later Reveal changes reach UpdateVisibility through OnRevealChanged. UseInverseLogic flips the
 * meaning of Reveal, and HideContent picks Hidden over Collapsed for the hidden state.
 * _exitInProgress links the fade-out's Completed handler to UpdateVisibility, so a fade-out
 * interrupted by a reveal does not hide the element afterwards.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Media.Animation;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;

namespace Ignite.Extensibility.Behaviours
{
    public class RevealBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        private Storyboard _opacityIntroAnimationStoryboard;
        private Storyboard _opacityExitAnimationStoryboard;
        /// <summary>
        /// True from the start of a fade-out until it completes or is cancelled; while it is true
        /// the element is still Visible.
        /// </summary>
        private Boolean _exitInProgress;

        #region RevealBehavior attached property
        public static readonly DependencyProperty RevealProperty = DependencyProperty.RegisterAttached(
            "Reveal",
            typeof(Boolean),
            typeof(RevealBehavior),
            new UIPropertyMetadata(false, OnRevealChanged));

        public static Boolean GetReveal(DependencyObject obj)
        {
            return (Boolean)obj.GetValue(RevealProperty);
        }

        public static void SetReveal(DependencyObject obj, Boolean value)
        {
            obj.SetValue(RevealProperty, value);
        }

        /// <summary>
        /// Changes are ignored when no RevealBehavior is found for the element; OnAttached reads
        /// Reveal directly to set the starting state.
        /// </summary>
        private static void OnRevealChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RevealBehavior sourceBehavior = GetSourceBehavior<RevealBehavior>(d as FrameworkElement);

            if (sourceBehavior == null)
            {
                return;
            }

            sourceBehavior.UpdateVisibility((Boolean)e.NewValue);
        }
        #endregion

        #region Dependency properties
        /// <summary>
        /// When true, Reveal true hides the element and Reveal false shows it.
        /// </summary>
        public static readonly DependencyProperty UseInverseLogicProperty = DependencyProperty.Register(
            nameof(UseInverseLogic),
            typeof(Boolean),
            typeof(RevealBehavior),
            new UIPropertyMetadata(false));

        public Boolean UseInverseLogic
        {
            get { return (Boolean)GetValue(UseInverseLogicProperty); }
            set { SetValue(UseInverseLogicProperty, value); }
        }

        /// <summary>
        /// Read once in OnAttached; without an exit storyboard, hiding takes effect immediately.
        /// </summary>
        public static readonly DependencyProperty AllowExitAnimationProperty = DependencyProperty.Register(
            nameof(AllowExitAnimation),
            typeof(Boolean),
            typeof(RevealBehavior),
            new UIPropertyMetadata(true));

        public Boolean AllowExitAnimation
        {
            get { return (Boolean)GetValue(AllowExitAnimationProperty); }
            set { SetValue(AllowExitAnimationProperty, value); }
        }

        /// <summary>
        /// Hidden keeps the element's layout space, while Collapsed gives it up.
        /// </summary>
        public static readonly DependencyProperty HideContentProperty = DependencyProperty.Register(
            nameof(HideContent),
            typeof(Boolean),
            typeof(RevealBehavior),
            new PropertyMetadata(false));

        public Boolean HideContent
        {
            get { return (Boolean)GetValue(HideContentProperty); }
            set { SetValue(HideContentProperty, value); }
        }

        /// <summary>
        /// Length in seconds of both fades. It is read only in OnAttached, so later changes do not
        /// reach storyboards that are already built.
        /// </summary>
        public static readonly DependencyProperty AnimationLengthProperty = DependencyProperty.Register(
            nameof(AnimationLength),
            typeof(Double),
            typeof(RevealBehavior),
            new PropertyMetadata(1.0d));

        public Double AnimationLength
        {
            get { return (Double)GetValue(AnimationLengthProperty); }
            set { SetValue(AnimationLengthProperty, value); }
        }
        #endregion

        protected override void OnAttached()
        {
            base.OnAttached();

            // The discrete key frame at time 0 makes every reveal start fully transparent before
            // easing out to 1.
            var opacityIntroAnimation = new DoubleAnimationUsingKeyFrames()
            {
                KeyFrames = new DoubleKeyFrameCollection()
                {
                    new DiscreteDoubleKeyFrame()
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0)),
                        Value = 0.0
                    },
                    new EasingDoubleKeyFrame()
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(AnimationLength)),
                        Value = 1.0,
                        EasingFunction = new QuadraticEase() { EasingMode = EasingMode.EaseOut }
                    }
                }
            };

            _opacityIntroAnimationStoryboard = new Storyboard();
            _opacityIntroAnimationStoryboard.Children.Add(opacityIntroAnimation);

            // Targeted directly at AssociatedObject, so the storyboard needs no name lookup.
            Storyboard.SetTarget(opacityIntroAnimation, AssociatedObject);
            Storyboard.SetTargetProperty(opacityIntroAnimation, new PropertyPath("Opacity"));

            if (AllowExitAnimation)
            {
                var opacityExitAnimation = new DoubleAnimationUsingKeyFrames()
                {
                    KeyFrames = new DoubleKeyFrameCollection()
                    {
                        new DiscreteDoubleKeyFrame()
                        {
                            KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0)),
                            Value = 1.0
                        },
                        new EasingDoubleKeyFrame()
                        {
                            KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(AnimationLength)),
                            Value = 0.0,
                            EasingFunction = new QuadraticEase() { EasingMode = EasingMode.EaseOut }
                        }
                    }
                };

                _opacityExitAnimationStoryboard = new Storyboard();
                _opacityExitAnimationStoryboard.Children.Add(opacityExitAnimation);

                Storyboard.SetTarget(opacityExitAnimation, AssociatedObject);
                Storyboard.SetTargetProperty(opacityExitAnimation, new PropertyPath("Opacity"));

                // The handler hides the element only if _exitInProgress is still set;
                // UpdateVisibility clears the flag when a reveal interrupts the fade, so a late
                // Completed leaves the element shown.
                Observable.FromEventPattern<EventHandler, EventArgs>(
                        h => _opacityExitAnimationStoryboard.Completed += h,
                        h => _opacityExitAnimationStoryboard.Completed -= h
                    )
                    .Subscribe(p =>
                    {
                        if (!_exitInProgress)
                        {
                            return;
                        }

                        _exitInProgress = false;
                        AssociatedObject.Visibility = HideContent ? Visibility.Hidden : Visibility.Collapsed;
                    });
            }

            // The element starts shown when Reveal is true without inverse logic, or false with
            // it. Shown means opacity 1 and Visible; otherwise opacity 0 and Hidden or Collapsed
            // according to HideContent.
            if (!GetReveal(AssociatedObject))
            {
                AssociatedObject.Opacity = UseInverseLogic ? 1.0 : 0.0;
            }
            else
            {
                AssociatedObject.Opacity = UseInverseLogic ? 0.0 : 1.0;
            }

            Visibility invertedVisibility = HideContent ? Visibility.Hidden : Visibility.Collapsed;

            AssociatedObject.Visibility = 
                GetReveal(AssociatedObject) ? 
                    UseInverseLogic ? invertedVisibility : Visibility.Visible : 
                    UseInverseLogic ? Visibility.Visible : invertedVisibility;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
        }

        private void UpdateVisibility(Boolean newValue)
        {
            // The effective show flag is newValue, flipped when UseInverseLogic is set. hideToShow
            // also fires while a fade-out is running, because the element is still Visible then.
            // The two flags need opposite show values, so at most one branch runs.
            Boolean hideToShow = ((UseInverseLogic) ? !newValue : newValue) && (AssociatedObject.Visibility != Visibility.Visible || _exitInProgress);
            Boolean showToHide = ((UseInverseLogic) ? newValue : !newValue) && AssociatedObject.Visibility == Visibility.Visible;

            if (!hideToShow && !showToHide)
            {
                return;
            }

            if (hideToShow)
            {
                //Current form is hidden and needs to become visible.
                if (_exitInProgress)
                {
                    _exitInProgress = false;
                    // The flag is cleared before stopping, so the exit Completed handler will not
                    // hide the element.
                    _opacityExitAnimationStoryboard.Stop(AssociatedObject);
                }

                AssociatedObject.Visibility = Visibility.Visible;

                // Begin with isControllable true, so Stop and SkipToFill can act on this
                // storyboard for the element later.
                _opacityIntroAnimationStoryboard.Begin(AssociatedObject, true);
                if (!UniversalResources.AllowAnimations())
                {
                    // When AllowAnimations returns false, the fade jumps straight to its end
                    // value.
                    _opacityIntroAnimationStoryboard.SkipToFill(AssociatedObject);
                }
                
            }

            if (showToHide)
            {
                //Current form is visible and needs to disappear.
                if (_opacityExitAnimationStoryboard != null)
                {
                    // Visibility stays Visible until the Completed handler runs.
                    _exitInProgress = true;
                    _opacityExitAnimationStoryboard.Begin(AssociatedObject, true);

                    if (!UniversalResources.AllowAnimations())
                    {
                        _opacityExitAnimationStoryboard.SkipToFill(AssociatedObject);
                    }
                }
                else
                {
                    // With no exit storyboard, the element is hidden at once.
                    AssociatedObject.Opacity = UseInverseLogic ? 0.0 : 1.0;
                    AssociatedObject.Visibility = HideContent ? Visibility.Hidden : Visibility.Collapsed;
                }
            }
        }
    }
}
