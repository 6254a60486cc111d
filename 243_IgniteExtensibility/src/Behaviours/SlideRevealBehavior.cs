/*
 * Slides a FrameworkElement into place along one axis when its attached Reveal flag turns on, and
 * can slide it back out when the flag turns off. PrepareAnimations works out a TranslateTransform
 * offset from the element's current width or height and builds the intro and exit storyboards.
 * OnAttached holds this step back through a SizeChanged subscription until the size along the
 * slide axis is nonzero. Reveal changes reach the behavior through OnRevealChanged and
 * UpdateVisibility. UpdateVisibility plays a storyboard or, if none is built yet, records a
 * pending intro that PrepareAnimations plays once ready.
 */
using Ignite.Extensibility.EventArguments;
using Ignite.Extensibility.UI;
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Ignite.Extensibility.Behaviours
{
    public class SlideRevealBehavior : SelfReferencingBehaviour<FrameworkElement>
    {															
        #region Reveal Property

        /// <summary>
        /// Attached so it can be set or bound on the element itself, and the change callback passes
        /// the new value on to that element's behavior. The default is false, so nothing plays
        /// until it becomes true.
        /// </summary>
        public static readonly DependencyProperty RevealProperty =
            DependencyProperty.RegisterAttached("Reveal", typeof (Boolean), typeof (SlideRevealBehavior),
                new UIPropertyMetadata(false, OnRevealChanged));

        public static Boolean GetReveal(DependencyObject obj)
        {
            return (Boolean) obj.GetValue(RevealProperty);
        }

        public static void SetReveal(DependencyObject obj, Boolean value)
        {
            obj.SetValue(RevealProperty, value);
        }

        private static void OnRevealChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // When GetSourceBehavior returns no behavior, the change is ignored.
            var behavior = GetSourceBehavior<SlideRevealBehavior>(d as FrameworkElement);
            if (behavior != null)
                behavior.UpdateVisibility((bool) e.NewValue);
        }

        #endregion

        #region UseInverseLogic Property

        /// <summary>
        /// When true, Reveal becoming true hides the element and Reveal becoming false reveals it.
        /// It is read at each Reveal change, not at attach time.
        /// </summary>
        public static readonly DependencyProperty UseInverseLogicProperty =
            DependencyProperty.Register("UseInverseLogic", typeof (Boolean), typeof (SlideRevealBehavior),
                new UIPropertyMetadata(false));

        public Boolean UseInverseLogic
        {
            get { return (Boolean) GetValue(UseInverseLogicProperty); }
            set { SetValue(UseInverseLogicProperty, value); }
        }

        #endregion

        #region AllowExitAnimation Property

        /// <summary>
        /// Read only inside PrepareAnimations. If it is false at that point, no exit storyboard is
        /// built and later hide requests do nothing.
        /// </summary>
        public static readonly DependencyProperty AllowExitAnimationProperty =
            DependencyProperty.Register("AllowExitAnimation", typeof (Boolean), typeof (SlideRevealBehavior),
                new UIPropertyMetadata(true));

        public Boolean AllowExitAnimation
        {
            get { return (Boolean) GetValue(AllowExitAnimationProperty); }
            set { SetValue(AllowExitAnimationProperty, value); }
        }

        #endregion

        #region Direction Property

        /// <summary>
        /// Defaults to FromBottom, so a vertical slide is used unless set.
        /// </summary>
        public static readonly DependencyProperty DirectionProperty =
            DependencyProperty.Register("Direction", typeof (SlideDirection), typeof (SlideRevealBehavior),
                new PropertyMetadata(SlideDirection.FromBottom));

        public enum SlideDirection
        {
            FromBottom,
            FromTop,
            FromLeft,
            FromRight
        }

        public SlideDirection Direction
        {
            get { return (SlideDirection) GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }

        #endregion

        /// <summary>
        /// Built by PrepareAnimations. A null intro storyboard is how UpdateVisibility knows that
        /// preparation has not happened yet.
        /// </summary>
        private Storyboard mIntroAnimationStoryboard;
        private Storyboard mExitAnimationStoryboard;
        /// <summary>
        /// Holds the SizeChanged subscription while preparation waits for a nonzero size, and is
        /// null otherwise.
        /// </summary>
        private IDisposable mDeferPrepareingAnimations;
        /// <summary>
        /// Set when a reveal arrives before the storyboards exist. PrepareAnimations plays the
        /// intro and then clears it.
        /// </summary>
        private bool mDeferIntroAnimation;

        private bool IsHorizontalSlide
        {
            get
            {
                return Direction == SlideDirection.FromLeft ||
                       Direction == SlideDirection.FromRight;
            }
        }

        private bool IsVerticalSlide
        {
            get
            {
                return Direction == SlideDirection.FromBottom ||
                       Direction == SlideDirection.FromTop;
            }
        }

        /// <summary>
        /// Prepares at once if the size along the slide axis is already nonzero. Otherwise it waits
        /// for a SizeChanged event where that dimension changes to a nonzero value.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            if ((IsVerticalSlide && AssociatedObject.ActualHeight == double.NaN) ||
                (IsHorizontalSlide && AssociatedObject.ActualWidth == double.NaN))
                return;
            if ((IsVerticalSlide && AssociatedObject.ActualHeight == 0) ||
                (IsHorizontalSlide && AssociatedObject.ActualWidth == 0))
                mDeferPrepareingAnimations =
                    Observable.FromEventPattern<SizeChangedEventHandler, SizeChangedEventArgs>(
                        h => AssociatedObject.SizeChanged += h, h => AssociatedObject.SizeChanged -= h).Subscribe(
                            args =>
                                {
                                    // Disposing and nulling the subscription before
                                    // PrepareAnimations makes preparation run once, and this null
                                    // check stops any later callback from repeating it.
                                    if (mDeferPrepareingAnimations != null)
                                    {
                                        if (IsVerticalSlide && args.EventArgs.HeightChanged)
                                            if (args.EventArgs.NewSize.Height != 0)
                                            {
                                                mDeferPrepareingAnimations.Dispose();
                                                mDeferPrepareingAnimations = null;
                                                PrepareAnimations();
                                            }
                                        if (IsHorizontalSlide && args.EventArgs.WidthChanged)
                                            if (args.EventArgs.NewSize.Width != 0)
                                            {
                                                mDeferPrepareingAnimations.Dispose();
                                                mDeferPrepareingAnimations = null;
                                                PrepareAnimations();
                                            }
                                    }
                                });
            else
                PrepareAnimations();
        }

        /// <summary>
        /// Drops a pending size subscription so that no preparation runs after detach. Storyboards
        /// that were already built are left as they are.
        /// </summary>
        protected override void OnDetaching()
        {
            if (mDeferPrepareingAnimations != null)
            {
                mDeferPrepareingAnimations.Dispose();
                mDeferPrepareingAnimations = null;
            }
            base.OnDetaching();
        }

        /// <summary>
        /// Maps the Reveal value through UseInverseLogic. Before preparation only the wish to
        /// reveal is stored, so a hide request clears a pending reveal. Example: with
        /// UseInverseLogic true and newValue false, reveal is true and the intro plays.
        /// </summary>
        private void UpdateVisibility(Boolean newValue)
        {
            var reveal = UseInverseLogic ? !newValue : newValue;
            var hide = UseInverseLogic ? newValue : !newValue;

            if (!reveal && !hide)
                return;
            if (mIntroAnimationStoryboard == null)
            {
                mDeferIntroAnimation = reveal;
                return;
            }

            if(reveal && mIntroAnimationStoryboard != null)
            {
                mDeferIntroAnimation = false;
                // Begins with isControllable true. When UniversalResources disallows animations,
                // SkipToFill jumps straight to the end value so the element lands in place at
                // once.
                mIntroAnimationStoryboard.Begin(AssociatedObject, true);
                if (!UniversalResources.AllowAnimations()) mIntroAnimationStoryboard.SkipToFill(AssociatedObject);
            }

            if(hide && mExitAnimationStoryboard != null)
            {
                mDeferIntroAnimation = false;
                mExitAnimationStoryboard.Begin(AssociatedObject, true);
                if (!UniversalResources.AllowAnimations()) mExitAnimationStoryboard.SkipToFill(AssociatedObject);
            }
        }

        /// <summary>
        /// Example: FromTop with ActualHeight 200 gives initialOffset (0,-200). Length is 200, and
        /// the multiplier -1 makes the intro run Y from -200 to 0, which matches the transform's
        /// starting offset.
        /// </summary>
        private void PrepareAnimations()
        {
            var initialOffset = new Vector(0, 0);
            switch(Direction)
            {
                case SlideDirection.FromBottom:
                    initialOffset.Y = AssociatedObject.ActualHeight;
                    break;
                case SlideDirection.FromTop:
                    initialOffset.Y = -AssociatedObject.ActualHeight;
                    break;
                case SlideDirection.FromLeft:
                    initialOffset.X = -AssociatedObject.ActualWidth;
                    break;
                case SlideDirection.FromRight:
                    initialOffset.X = AssociatedObject.ActualWidth;
                    break;
            }

            // Vector length is never negative, so this multiplier puts back the negative sign for
            // the top and left directions.
            var offsetMultiplier = (Direction == SlideDirection.FromTop || Direction == SlideDirection.FromLeft) ? -1 : 1;

            // Replaces any existing RenderTransform and shifts the element by its full size along
            // the slide axis, so it starts away from its resting spot before any animation plays.
            AssociatedObject.RenderTransform = new TranslateTransform(initialOffset.X, initialOffset.Y);
            // Both directions use a 0.75 second quartic ease-out.
            var intoAnimation = new DoubleAnimation(initialOffset.Length * offsetMultiplier, 0d, new Duration(TimeSpan.FromSeconds(0.75)))
                             {
                                 EasingFunction = new QuarticEase {EasingMode = EasingMode.EaseOut}
                             };
            mIntroAnimationStoryboard = new Storyboard();
            mIntroAnimationStoryboard.Children.Add(intoAnimation);
            Storyboard.SetTarget(intoAnimation, AssociatedObject);
            Storyboard.SetTargetProperty(intoAnimation,
                                         new PropertyPath(GenerateRenderTransformPath()));

            if(AllowExitAnimation)
            {
                // Mirrors the intro, running from 0 back out to the starting offset.
                var exitAnimation = new DoubleAnimation(0, initialOffset.Length * offsetMultiplier, new Duration(TimeSpan.FromSeconds(0.75)))
                                    {
                                        EasingFunction = new QuarticEase {EasingMode = EasingMode.EaseOut}
                                    };
                mExitAnimationStoryboard = new Storyboard();
                mExitAnimationStoryboard.Children.Add(exitAnimation);
                Storyboard.SetTarget(exitAnimation, AssociatedObject);
                Storyboard.SetTargetProperty(exitAnimation,
                                             new PropertyPath(GenerateRenderTransformPath()));
            }

            // Plays a reveal that was requested before the element had a usable size.
            if(mDeferIntroAnimation)
            {
                mDeferIntroAnimation = false;
                mIntroAnimationStoryboard.Begin(AssociatedObject, true);
                if (!UniversalResources.AllowAnimations()) mIntroAnimationStoryboard.SkipToFill(AssociatedObject);
            }
        }

        /// <summary>
        /// Both storyboards target the same TranslateTransform axis: Y for vertical slides and X
        /// for the others.
        /// </summary>
        private string GenerateRenderTransformPath()
        {
            return IsVerticalSlide ?
                         "(UIElement.RenderTransform).(TranslateTransform.Y)" :
                                   "(UIElement.RenderTransform).(TranslateTransform.X)";
        }
    }
}
