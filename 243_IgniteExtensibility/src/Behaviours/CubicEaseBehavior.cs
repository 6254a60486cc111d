/*
 * Animates a chosen property of the element from From to To with a cubic ease-out when the
 * attached Reveal property becomes true. The storyboard is built on attach and rebuilt whenever To
 * changes. When UniversalResources.AllowAnimations returns false, the animation jumps straight to
 * its end value.
 */
using Ignite.Extensibility.UI;
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Ignite.Extensibility.Behaviours
{
    public class CubicEaseBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        public static readonly DependencyProperty RevealProperty = DependencyProperty.RegisterAttached("Reveal", typeof(bool), typeof(CubicEaseBehavior), new UIPropertyMetadata(false, OnRevealChanged));

        public static bool GetReveal(DependencyObject obj)
        {
            return (bool)obj.GetValue(RevealProperty);
        }
        public static void SetReveal(DependencyObject obj, bool value)
        {
            obj.SetValue(RevealProperty, value);
        }

        /// <summary>
        /// Only a change to true does anything; setting false leaves the property at the value it
        /// last reached.
        /// </summary>
        static void OnRevealChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sourceBehavior = GetSourceBehavior<CubicEaseBehavior>(d as FrameworkElement);
            if (sourceBehavior != null)
                sourceBehavior.UpdateVisibility((bool)e.NewValue);
        }

        public PropertyPath Target
        {
            get { return (PropertyPath)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }
        /// <summary>
        /// The path is resolved against the associated element when the storyboard runs.
        /// </summary>
        public static DependencyProperty TargetProperty = DependencyProperty.Register("Target", typeof(PropertyPath), typeof(CubicEaseBehavior), new UIPropertyMetadata(null));

        public double From
        {
            get { return (double)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }
        /// <summary>
        /// From, Target and Duration are read only when the storyboard is built; changing them
        /// later has no effect until To changes or the behavior attaches again.
        /// </summary>
        public static DependencyProperty FromProperty = DependencyProperty.Register("From", typeof(double), typeof(CubicEaseBehavior), new UIPropertyMetadata(0.0));

        public double To
        {
            get { return (double)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }
        public static DependencyProperty ToProperty = DependencyProperty.Register("To", typeof(double), typeof(CubicEaseBehavior), new UIPropertyMetadata(0.0, OnToChanged));

        static void OnToChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = d as CubicEaseBehavior;
            if (behavior != null)
                behavior.PrepareAnimations();
        }

        public static DependencyProperty DurationProperty = DependencyProperty.Register("Duration", typeof(TimeSpan), typeof(CubicEaseBehavior), new UIPropertyMetadata(TimeSpan.FromSeconds(1)));

        public TimeSpan Duration
        {
            get { return (TimeSpan)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        Storyboard mAnimationStoryboard;

        protected override void OnAttached()
        {
            base.OnAttached();
            PrepareAnimations();
        }

        void UpdateVisibility(bool newValue)
        {
            if (newValue)
            {
                mAnimationStoryboard.Begin(AssociatedObject, true);

                if (!UniversalResources.AllowAnimations())
                    mAnimationStoryboard.SkipToFill(AssociatedObject);
            }
        }

        void PrepareAnimations()
        {
            var doubleAnimation = new DoubleAnimation(From, To, Duration);
            // Ease-out puts most of the movement early: from 0 to 100 over one second, the value
            // at half a second is 100 × (1 − 0.5³) = 87.5.
            doubleAnimation.EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseOut };
            // Each rebuild replaces the storyboard rather than clearing the old one.
            mAnimationStoryboard = new Storyboard();
            mAnimationStoryboard.Children.Add(doubleAnimation);

            Storyboard.SetTarget(doubleAnimation, AssociatedObject);
            Storyboard.SetTargetProperty(doubleAnimation, Target);
        }
    }
}
