/*
 * Finds the public properties marked with this attribute. It uses them to raise change
 * notifications, or to copy values between two objects of the same type. GetServerLoadedProperties
 * supplies the property list to both TriggerOnPropertyChanged and MergeProperties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ignite.Extensibility.UI;

namespace Ignite.Extensibility.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ServerLoadedProperty : Attribute
    {
        public static void TriggerOnPropertyChanged(INotifyPropertyChangedSource source)
        {
            if (source == null)
                return;

            GetServerLoadedProperties(source).ForEach(p => source.OnPropertyChanged(p.Name));
        }

        /// <summary>
        /// The two types must match exactly, or this throws. Passing one object as both arguments
        /// returns without raising anything. Each marked property that the comparison finds
        /// different is copied to dest and announced by name.
        /// </summary>
        public static void MergeProperties(object source, INotifyPropertyChangedSource dest)
        {
            if (source.GetType() != dest.GetType())
                throw new Exception("Cannot merge properties between different object types");

            if (source == dest)
                return; // same objects, nothing to merge or raise

            GetServerLoadedProperties(source).ForEach(p =>
            {
                var s = p.GetValue(source);
                var d = p.GetValue(dest);

                if (p.GetValue(source) != p.GetValue(dest))
                {
                    p.SetValue(dest, s);
                    dest.OnPropertyChanged(p.Name);
                }
            });
        }

        /// <summary>
        /// Null or value-type input gives an empty list. Only the exact attribute type matches, not
        /// subclasses of it.
        /// </summary>
        public static List<PropertyInfo> GetServerLoadedProperties(object source)
        {
            if (source != null && !source.GetType().IsValueType && !source.GetType().IsEnum)
            {
                return source.GetType().GetProperties().Where(p => p.CustomAttributes.Any(a => a.AttributeType == typeof(ServerLoadedProperty))).ToList();
            }

            return new List<PropertyInfo>();
        }
    }
}
