/*
 * Sets one dependency property of the attached element, named by TargetProperty, to TrueValue or
 * FalseValue according to TriggerValue. Attaching the behaviour, or changing any of those four
 * properties, runs UpdateTargetProperty again. The target property is looked up by name on the
 * element's runtime type. Errors from the lookup or the assignment are logged, not thrown.
 */
using System;
using System.ComponentModel;
using System.Windows;
using jaltaRen.Framework.Common.Logging;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// Each closed type, such as ValueChangeBehavior&lt;Visibility&gt;, registers its own set of
    /// these dependency properties, because static fields exist once per generic instantiation.
    /// </summary>
    public class ValueChangeBehavior<T> : SelfReferencingBehaviour<FrameworkElement>
    {
        public static readonly DependencyProperty TriggerValueProperty =
            DependencyProperty.Register("TriggerValue", typeof(bool), typeof(ValueChangeBehavior<T>),
             new UIPropertyMetadata(false, OnTriggerValueChanged));

        public bool TriggerValue
        {
            get { return (bool)GetValue(TriggerValueProperty); }
            set { SetValue(TriggerValueProperty, value); }
        }

        /// <summary>
        /// The cast filters out any other owner; the same pattern repeats in each change callback
        /// below.
        /// </summary>
        private static void OnTriggerValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tc = d as ValueChangeBehavior<T>;
            if (tc != null)
                tc.UpdateTargetProperty();
        }

        public static readonly DependencyProperty TargetPropertyProperty =
            DependencyProperty.Register("TargetProperty", typeof(string), typeof(ValueChangeBehavior<T>),
             new UIPropertyMetadata("", OnTargetPropertyChanged));

        public string TargetProperty
        {
            get { return (string)GetValue(TargetPropertyProperty); }
            set { SetValue(TargetPropertyProperty, value); }
        }

        private static void OnTargetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tc = d as ValueChangeBehavior<T>;
            if (tc != null)
                tc.UpdateTargetProperty();
        }

        public static readonly DependencyProperty TrueValueProperty =
            DependencyProperty.Register("TrueValue", typeof(T), typeof(ValueChangeBehavior<T>),
             new UIPropertyMetadata(default(T), OnTrueValueChanged));

        public T TrueValue
        {
            get { return (T)GetValue(TrueValueProperty); }
            set { SetValue(TrueValueProperty, value); }
        }

        private static void OnTrueValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tc = d as ValueChangeBehavior<T>;
            if (tc != null)
                tc.UpdateTargetProperty();
        }

        public static readonly DependencyProperty FalseValueProperty =
            DependencyProperty.Register("FalseValue", typeof(T), typeof(ValueChangeBehavior<T>),
             new UIPropertyMetadata(default(T), OnFalseValueChanged));

        public T FalseValue
        {
            get { return (T)GetValue(FalseValueProperty); }
            set { SetValue(FalseValueProperty, value); }
        }

        private static void OnFalseValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tc = d as ValueChangeBehavior<T>;
            if (tc != null)
                tc.UpdateTargetProperty();
        }

        /// <summary>
        /// UpdateTargetProperty does nothing before attachment, so values set earlier are applied
        /// here.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            UpdateTargetProperty();
        }

        /// <summary>
        /// Example: with TargetProperty "Visibility", TriggerValue true, TrueValue Visible and
        /// FalseValue Collapsed, the element's Visibility becomes Visible. Setting TriggerValue to
        /// false then switches it to Collapsed.
        /// </summary>
        private void UpdateTargetProperty()
        {
            if (AssociatedObject == null) { return; }

            try
            {
                DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromName(TargetProperty,
                                                                                                AssociatedObject.GetType(),
                                                                                                AssociatedObject.GetType());

                // A name the element's type does not have yields no descriptor, and nothing is
                // set.
                if (descriptor != null)
                    descriptor.SetValue(AssociatedObject, TriggerValue ? TrueValue : FalseValue);
            }
            catch (Exception e)
            {
                // Failures, such as a value of the wrong type for the target property, are logged
                // and the element is left as it was.
                Logger.Log(this, Level.ERROR, "Error updating target property: {0}", new object[] { e });
            }
        }
    }
}
