using System;
using System.Windows;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// This behaviour is attached to a framework element. When the framework elements fires a specified
    /// event, a method on any object instance can be invoked.
    /// <para>
    /// The target object can be any object instance and the target method needs to be specified by it's
    /// name (e.g. SortDescriptions). This both objects are given as a dependency property which allows
    /// binding to any property of any object.
    /// </para>
    /// </summary>
    public class InvokeMethodBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        /// <summary>
        /// This property stores the object instance whose method is called
        /// </summary>
        public static readonly DependencyProperty TargetProperty = DependencyProperty.Register("Target", typeof(object), typeof(InvokeMethodBehavior), new UIPropertyMetadata(null));
        public object Target
        {
            get { return (object)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        /// <summary>
        /// This property stores the method name of the method which is called on the Target object
        /// </summary>
        public static readonly DependencyProperty MethodProperty = DependencyProperty.Register("Method", typeof(string), typeof(InvokeMethodBehavior), new UIPropertyMetadata(null));
        public string Method
        {
            get { return (string)GetValue(MethodProperty); }
            set { SetValue(MethodProperty, value); }
        }

        /// <summary>
        /// This property stores the parameter of the target method. The target method must support
        /// only one argument.
        /// </summary>
        public static readonly DependencyProperty ParameterProperty = DependencyProperty.Register("Parameter", typeof(object), typeof(InvokeMethodBehavior), new UIPropertyMetadata(null));
        public object Parameter
        {
            get { return GetValue(ParameterProperty); }
            set { SetValue(ParameterProperty, value); }
        }

        /// <summary>
        /// Flag, if the trigger value should be reset after invoking the target method
        /// </summary>
        /// 
        /// <remarks>
        /// Use this value, if you need to toggle the value itself
        /// </remarks>
        public static readonly DependencyProperty AllowResetTriggerValueProperty = DependencyProperty.Register("AllowResetTriggerValue", typeof(bool), typeof(InvokeMethodBehavior), new UIPropertyMetadata((bool)true));
        public bool AllowResetTriggerValue
        {
            get { return (bool)GetValue(AllowResetTriggerValueProperty); }
            set { SetValue(AllowResetTriggerValueProperty, value); }
        }

        /// <summary>
        /// Attached property that fires the behaviour. The change callback finds the
        /// InvokeMethodBehavior for the element through GetSourceBehavior and does nothing when
        /// none is returned.
        /// </summary>
        public static readonly DependencyProperty TriggerValueProperty = DependencyProperty.RegisterAttached("TriggerValue", typeof(bool), typeof(InvokeMethodBehavior), new UIPropertyMetadata(false, OnTriggerValueChanged));
        public static bool GetTriggerValue(DependencyObject obj)
        {
            return (bool)obj.GetValue(TriggerValueProperty);
        }
        public static void SetTriggerValue(DependencyObject obj, bool value)
        {
            obj.SetValue(TriggerValueProperty, value);
        }
        private static void OnTriggerValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            InvokeMethodBehavior behavior = GetSourceBehavior<InvokeMethodBehavior>(d as FrameworkElement);
            if (behavior == null)
                return;

            // Only a change to true invokes. Dependency properties call back on value changes
            // only, so the value must return to false before the next true can fire again.
            bool event_value = (bool)e.NewValue;
            if (!event_value)
                return;

            behavior.InvokeMethod();
        }


        /// <summary>
        /// Resolves the instance (Target, else the element's DataContext) and calls Method on it by
        /// name. It returns early, without resetting the trigger, when Method is empty or no
        /// instance is found.
        /// </summary>
        private void InvokeMethod()
        {
            if (String.IsNullOrEmpty(Method))
                return;

            object instance = Target;
            if (instance == null)
            {
                // no target object given, use the associated objects data context instead
                instance = AssociatedObject.DataContext;
            }

            if (instance == null)
                return;

            // The lookup is by name only and covers public methods. An overloaded name makes
            // reflection throw an AmbiguousMatchException.
            System.Reflection.MethodInfo info = instance.GetType().GetMethod(this.Method);
            if (info != null)
            {
                // The method's arity is not checked. It must take no argument when Parameter is
                // null and exactly one otherwise.
                if (Parameter == null)
                    info.Invoke(instance, null);
                else
                    info.Invoke(instance, new object[] { Parameter });
            }

            // The reset runs even when no method matched. Setting false re-enters
            // OnTriggerValueChanged, which returns at the false check, so the reset never invokes
            // twice.
            if (AllowResetTriggerValue)
                SetTriggerValue(AssociatedObject, false);
        }
    }
}
