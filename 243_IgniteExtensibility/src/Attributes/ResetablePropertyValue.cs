/*
 * Resets each public property of an object that carries this attribute, using reflection.
 * ResetTargetProperties finds the marked properties and sets them one by one. Collection and array
 * properties become null. Other properties get the value given in the attribute or, when none was
 * given, a new instance of the property type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ignite.Extensibility.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ResetablePropertyValue : Attribute
    {
        /// <summary>
        /// With no reset value given, IsValueSet stays false, so a reset creates a fresh instance
        /// of the property type.
        /// </summary>
        public ResetablePropertyValue()
        {
            IsValueSet = false;
        }

        public ResetablePropertyValue(object resetValue)
        {
            ResetValue = resetValue;
            IsValueSet = true;
        }

        public bool IsValueSet { get; private set; }

        public object ResetValue { get; private set; }

        /// <summary>
        /// Without an attribute value, the property type needs a public parameterless constructor
        /// or must be a value type. For example, an int property resets to 0.
        /// </summary>
        public static void ResetTargetProperties(object target)
        {
            target.GetType()
                  .GetProperties()
                  .Where(p => p.GetCustomAttributes(typeof(ResetablePropertyValue), false).Count() != 0)
                  .ToList()
                  .ForEach(p =>
                  {
                      object resetValue = null;

                      if (!IsCollection(p.PropertyType) && !IsArray(p.PropertyType))
                      {
                          var attribute = p.GetCustomAttributes(typeof(ResetablePropertyValue), false).First() as ResetablePropertyValue;

                          if (attribute != null && attribute.IsValueSet)
                              resetValue = attribute.ResetValue;
                          else
                              resetValue = System.Activator.CreateInstance(p.PropertyType);
                      }

                      p.SetValue(target, resetValue, null);
                  });
        }

        static bool IsCollection(Type type)
        {
            return typeof(System.Collections.ICollection).IsAssignableFrom(type) ||
                   typeof(ICollection<>).IsAssignableFrom(type);
        }

        static bool IsArray(Type type)
        {
            return type.IsArray;
        }
    }
}
