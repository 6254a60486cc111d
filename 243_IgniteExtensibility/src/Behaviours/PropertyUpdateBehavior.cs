/*
 * Writes TriggerValue into a named CLR property of the associated object through reflection each
 * time TriggerValue changes. The property is found by exact name, and the value is assigned only
 * when its runtime type equals the property type; anything else is skipped silently. Setter
 * exceptions are logged at Error level and not rethrown.
 */
using System;
using System.Linq;
using System.Windows;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;
namespace Ignite.Extensibility.Behaviours
{
    public class PropertyUpdateBehavior : SelfReferencingBehaviour<DependencyObject>
    {
        /// <summary>
        /// Plain CLR property, not bindable; it must be set before TriggerValue changes for the
        /// write to happen.
        /// </summary>
        public string Property { get; set; }

        
        // Using a DependencyProperty as the backing store for TriggerValue.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TriggerValueProperty =
            DependencyProperty.Register("TriggerValue", typeof(object), typeof(PropertyUpdateBehavior), 
            new PropertyMetadata(default(object), new PropertyChangedCallback(OnTriggerValueChanged)));

        public object TriggerValue
        {
            get { return (object)GetValue(TriggerValueProperty); }
            set { SetValue(TriggerValueProperty, value); }
        }

        /// <summary>
        /// Called when the dependency trigger value has changed on the object
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnTriggerValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            PropertyUpdateBehavior behavior = (obj as PropertyUpdateBehavior);
            if(behavior == null)
            {
                return;
            }

            behavior.ChangeProperty(args.NewValue);
        }
        

        /// <summary>
        /// Changes the property value
        /// </summary>
        /// <param name="newValue"></param>
        private void ChangeProperty(object newValue)
        {
            // Nothing happens before attachment, so a TriggerValue set earlier is not applied on
            // attach.
            if(this.AssociatedObject == null || string.IsNullOrEmpty(this.Property ))
            {
                return;
            }

            // Matching is case-sensitive and takes the first public property with this name.
            PropertyInfo propertyInfo = this.AssociatedObject.GetType().GetProperties().FirstOrDefault(p => p.Name == this.Property);
            if (propertyInfo == default(PropertyInfo))
            {
                return;
            }

            try
            {
                // Exact type match only: a boxed int given to a double property is skipped, and
                // null is never written.
                if (propertyInfo.CanWrite && newValue != null && propertyInfo.PropertyType == newValue.GetType())
                {
                    propertyInfo.SetValue(AssociatedObject, newValue);
                }
            }
            catch(Exception ex)
            {
                // Exceptions from the setter are logged rather than propagated, so the trigger
                // change itself does not fail.
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Error changing property: {0}", ex);
            }
        }
    }
}
