/*
 * Scrolls a Canvas child back and forth horizontally when it is wider than its parent. The Width
 * and ParentWidth values come through dependency properties. The storyboard is built on attach and
 * rebuilt whenever Width changes, and the element is centred each time. The attached Enabled
 * property starts or stops the animation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Ignite.Extensibility.Behaviours
{
    public class CanvasAutoScrollBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        public static readonly DependencyProperty EnabledProperty = DependencyProperty.RegisterAttached("Enabled", typeof(bool), typeof(CanvasAutoScrollBehavior), new UIPropertyMetadata(false, OnEnabledChanged));

        public static bool GetEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(EnabledProperty);
        }
        public static void SetEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(EnabledProperty, value);
        }

        static void OnEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sourceBehavior = GetSourceBehavior<CanvasAutoScrollBehavior>(d as FrameworkElement);
            if (sourceBehavior != null)
                sourceBehavior.UpdateVisibility((bool)e.NewValue);
        }

        /// <summary>
        /// Changing ParentWidth alone does not rebuild the animation; only a Width change or
        /// attaching does.
        /// </summary>
        public static DependencyProperty ParentWidthProperty = DependencyProperty.Register("ParentWidth", typeof(double), typeof(CanvasAutoScrollBehavior), new UIPropertyMetadata(0.0));

        public double ParentWidth
        {
            get { return (double)GetValue(ParentWidthProperty); }
            set { SetValue(ParentWidthProperty, value); }
        }

        public static DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(CanvasAutoScrollBehavior), new UIPropertyMetadata(0.0, OnWidthChanged));

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        static void OnWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = d as CanvasAutoScrollBehavior;
            // The rebuild needs AssociatedObject, so changes made before attaching only store the
            // value.
            if (behavior != null && behavior.AssociatedObject != null)
                behavior.PrepareAnimations();
        }

        /// <summary>
        /// Read only when the animation is built; it is the time for one pass in each direction.
        /// </summary>
        public static DependencyProperty DurationProperty = DependencyProperty.Register("Duration", typeof(TimeSpan), typeof(CanvasAutoScrollBehavior), new UIPropertyMetadata(TimeSpan.FromSeconds(3)));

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

        void UpdateVisibility(bool enabled)
        {
            if (enabled)
            {
                // Begun as controllable, so the Stop call below can halt it on the same element.
                mAnimationStoryboard.Begin(AssociatedObject, true);
            }
            else
            {
                mAnimationStoryboard.Stop(AssociatedObject);
            }
        }

        void PrepareAnimations()
        {
            if (mAnimationStoryboard == null)
                mAnimationStoryboard = new Storyboard();
            else
            {
                // The same storyboard is reused, so the old animation is stopped and removed
                // before a new one is added.
                mAnimationStoryboard.Stop(AssociatedObject);
                mAnimationStoryboard.Children.Clear();
            }

            var widthDiff = Width - ParentWidth;
            // Example: Width 300 and ParentWidth 200 give a difference of 100 and Left of -50.
            // Width 150 gives -50, so Left is 25 and there is no animation.
            AssociatedObject.SetValue(Canvas.LeftProperty, -widthDiff / 2);
            if (widthDiff > 0)
            {

                // With a difference of 100, Left runs from 2 to -102. That stops both edges 2
                // pixels inside the parent, and AutoReverse makes it swing back and forth forever.
                var animation = new DoubleAnimation(2, -widthDiff - 2, Duration);
                animation.RepeatBehavior = RepeatBehavior.Forever;
                animation.AutoReverse = true;

                mAnimationStoryboard.Children.Add(animation);
                Storyboard.SetTarget(animation, AssociatedObject);
                Storyboard.SetTargetProperty(animation, new PropertyPath("(Canvas.Left)"));
                // A rebuilt animation starts only if Enabled is already true.
                if (GetEnabled(AssociatedObject))
                    mAnimationStoryboard.Begin(AssociatedObject, true);
            }
        }
    }
}
