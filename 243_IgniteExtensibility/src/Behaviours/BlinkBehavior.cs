/*
 * Blinks an element by switching its Visibility between Visible and Collapsed once a second while
 * the attached Blink property is true. If the element has a BlinkBehavior, that instance runs its
 * own timer. Otherwise a BlinkObject is created for the element and kept in a static dictionary
 * until Blink is set back to false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Collections.Generic;

namespace Ignite.Extensibility.Behaviours
{
  public  class BlinkBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        public static readonly DependencyProperty BlinkProperty = DependencyProperty.RegisterAttached("Blink", typeof(bool), typeof(BlinkBehavior), new UIPropertyMetadata(false, OnBlinkChanged));

        private DispatcherTimer _BlinkTimer { get; set; }

        /// <summary>
        /// Keyed by element. An entry is added on the first change for an element without a
        /// behavior and removed when Blink turns false.
        /// </summary>
        static Dictionary<DependencyObject, BlinkObject> dependencyBlinkObjects = new Dictionary<DependencyObject, BlinkObject>();

        public static bool GetBlink(DependencyObject obj)
        {
            return (bool)obj.GetValue(BlinkProperty);
        }
        public static void SetBlink(DependencyObject obj, bool value)
        {
            obj.SetValue(BlinkProperty, value);
        }

        static void OnBlinkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sourceBehavior = GetSourceBehavior<BlinkBehavior>(d as FrameworkElement);
            // The behavior path is taken only when the element is not already tracked in the
            // dictionary.
            if (sourceBehavior != null && !dependencyBlinkObjects.ContainsKey(d))
            {
                sourceBehavior.Blink((bool)e.NewValue);
            }
            else if (dependencyBlinkObjects.ContainsKey(d))
            {
                dependencyBlinkObjects[d].Blink((bool)e.NewValue);
                // After its timer is stopped, the BlinkObject is dropped, so a later true creates
                // a new one.
                if ((bool)e.NewValue == false)
                {
                    dependencyBlinkObjects.Remove(d);
                }
            }
            else
            {
                var blink = new BlinkObject(d);
                dependencyBlinkObjects.Add(d, blink);
                blink.Blink((bool)e.NewValue);
            }

        }

        private void Blink(bool enable)
        {
            // Any running timer is stopped first, so enabling again restarts the cycle instead of
            // running two timers, and the element is left visible.
            if (_BlinkTimer != null)
            {
                _BlinkTimer.Stop();
                _BlinkTimer = null;
                if (AssociatedObject != null)
                {
                    AssociatedObject.Visibility = Visibility.Visible;
                }
            }

            if (enable)
            {
                _BlinkTimer = new DispatcherTimer(DispatcherPriority.Render);
                _BlinkTimer.Tick += new EventHandler(BlinkTimer_Tick);
                // Each tick flips the state, so the element is visible for one second and
                // collapsed for the next, a two-second cycle.
                _BlinkTimer.Interval = TimeSpan.FromSeconds(1);
                _BlinkTimer.Start();
            }
        }

        void BlinkTimer_Tick(object sender, EventArgs e)
        {
            AssociatedObject.Visibility = AssociatedObject.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
        }

    }
    /// <summary>
    /// It toggles only a Border. For any other object the timer runs, but nothing on screen
    /// changes.
    /// </summary>
    public class BlinkObject
    {
        public DispatcherTimer _BlinkTimer { get; set; }
        public DependencyObject mDependencyObject;

        public BlinkObject(DependencyObject obj)
        {
            mDependencyObject = obj;
        }

        public void Blink(bool enable)
        {
            if (_BlinkTimer != null)
            {
                _BlinkTimer.Stop();
                _BlinkTimer = null;
                var border = mDependencyObject as Border;
                if (border != null)
                {
                    border.Visibility = Visibility.Visible;
                }
            }

            if (!enable)
            {
                return;
            }

            _BlinkTimer = new DispatcherTimer(DispatcherPriority.Render);
            _BlinkTimer.Tick += new EventHandler(BlinkTimer_Tick);
            _BlinkTimer.Interval = TimeSpan.FromSeconds(1);
            _BlinkTimer.Start();
        }

        void BlinkTimer_Tick(object sender, EventArgs e)
        {
            var border = mDependencyObject as Border;
            if (border != null)
            {
                border.Visibility = border.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
