/*
 * Sets object properties by name from loosely typed values, and inspects property and collection
 * types through reflection. SetPropertyValue converts each non-null value to the property's
 * declared type, unwrapping Nullable<T> through GetPropertyType first. GetChildItemType uses the
 * same unwrapping to report what an array or indexed collection holds.
 */
using jaltaRen.Framework.Common.Utils;
using System;
using System.Reflection;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    /// <summary>
    /// Utility class to populate an object's properties from a data row without the need for code levels. 
    /// </summary>
    public static class DataMapper
    {
        public static void SetPropertyValue(object target, string propertyName, object value)
        {
            PropertyInfo propertyInfo = target.GetType().GetProperty(propertyName);
            // A null value is assigned as is, with no conversion; any other value is converted to
            // the unwrapped type, so for an int? property it is converted to int before being set.
            propertyInfo.SetValue(target, value == null ? value : ConversionUtil.ConvertTo(value, GetPropertyType(propertyInfo.PropertyType)), null);
        }

        /// <summary>
        /// Returns T for Nullable&lt;T&gt; and any other type unchanged, e.g. int? gives int and
        /// string gives string.
        /// </summary>
        public static Type GetPropertyType(Type propertyType)
        {
            if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                return Nullable.GetUnderlyingType(propertyType);
            }

            return propertyType;
        }

        public static Type GetChildItemType(Type listType)
        {
            Type entityType = null;
            if (listType.IsArray)
            {
                entityType = listType.GetElementType();
            }
            else
            {
                // For a non-array type the indexer is found through DefaultMemberAttribute, e.g.
                // "Item" on List<T>, and its property type becomes the item type.
                DefaultMemberAttribute defaultMemberAttribute = (DefaultMemberAttribute)Attribute.GetCustomAttribute(listType, typeof(DefaultMemberAttribute));
                if (defaultMemberAttribute != null)
                {
                    foreach (PropertyInfo entityProp in listType.GetProperties(BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.Instance))
                    {
                        // If several public properties share the default member name, the last one
                        // enumerated decides the result.
                        if (entityProp.Name == defaultMemberAttribute.MemberName)
                        {
                            entityType = GetPropertyType(entityProp.PropertyType);
                        }
                    }
                }
            }

            // Null when the type is neither an array nor carries DefaultMemberAttribute.
            return entityType;
        }
    }
}
