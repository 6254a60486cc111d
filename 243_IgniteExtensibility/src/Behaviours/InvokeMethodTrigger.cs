using jaltaRen.Framework.Common.Logging;
using System;
using System.Windows;
using System.Windows.Interactivity;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// This trigger allows to specify an target object and a target method name and it'll call
    /// the specified method with an optional argument value when the trigger is fired.
    /// </summary>
    public class InvokeMethodTrigger : TriggerAction<FrameworkElement>
    {
        /// <summary>
        /// This property stores the object instance whose method is called
        /// </summary>
        public static readonly DependencyProperty TargetProperty = DependencyProperty.Register("Target", typeof(object), typeof(InvokeMethodTrigger), new UIPropertyMetadata(null));
        public object Target
        {
            get { return GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        /// <summary>
        /// This property stores the method name of the method which is called on the Target object
        /// </summary>
        public static readonly DependencyProperty MethodProperty = DependencyProperty.Register("Method", typeof(object), typeof(InvokeMethodTrigger), new UIPropertyMetadata(null));
        /// <summary>
        /// Typed object so it can hold either a Delegate or a method name. Values of any other type
        /// are ignored.
        /// </summary>
        public object Method
        {
            get { return GetValue(MethodProperty); }
            set { SetValue(MethodProperty, value); }
        }

        /// <summary>
        /// This property stores the parameter of the target method. The target method must support
        /// only one argument.
        /// </summary>
        public static readonly DependencyProperty ParameterProperty = DependencyProperty.Register("Parameter", typeof(object), typeof(InvokeMethodTrigger), new UIPropertyMetadata(null));
        public object Parameter
        {
            get { return GetValue(ParameterProperty); }
            set { SetValue(ParameterProperty, value); }
        }

        /// <summary>
        /// This callback is called, when the trigger is activated. It'll invoke the method specified
        /// by the Method property on the instance specified in Target.
        /// </summary>
        protected override void Invoke(object parameter)
        {
            try
            {
                if (this.Method == null)
                    return;

                if (Method is Delegate)
                {
                    Delegate del = Method as Delegate;
                    // A delegate always receives exactly one argument, Parameter, even when it is
                    // null. A delegate with a different parameter count fails and is only logged.
                    del.DynamicInvoke(new object[] { this.Parameter });
                }
                else if (Method is string)
                {
                    Logger.Log(this, Level.Trace, "Invoking method: {0}", this.Method);
                    object instance = Target;
                    if (instance == null)
                        instance = AssociatedObject.DataContext; // no target object given, use the associated objects data context instead

                    if (instance == null)
                        return;

                    System.Reflection.MethodInfo info = null;
                    // With a Parameter, the runtime type of the argument is part of the lookup.
                    // Without one, the name alone is used, so a one-parameter method can still be
                    // found.
                    if (Parameter != null)
                        info = instance.GetType().GetMethod((string)this.Method, new Type[] { Parameter.GetType() });
                    else
                        info = instance.GetType().GetMethod((string)this.Method);

                    if (info == null)
                    {
                        Logger.Log(Level.Info, "Could not find a matching method signature for {0}.", Method.ToString());
                        return;
                    }

                    int param_count = info.GetParameters().Length;
                    if (param_count == 0)
                        info.Invoke(instance, null);
                    else if (param_count == 1)
                        info.Invoke(instance, new object[] { Parameter });
                    else
                        throw new Exception("Currently do not support trigger methods with more then one parameter");
                }
            }
            catch (Exception ex)
            {
                // Every failure, including exceptions thrown by the invoked method, is logged and
                // swallowed. The trigger never rethrows.
                Logger.Log(this, Level.Error, "Error invoking method: {0}", ex);
            }
        }
    }
}
