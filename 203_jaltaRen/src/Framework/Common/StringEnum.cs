using System;
using System.Reflection;

namespace jaltaRen.Framework.Common
{
    /// <summary>
    /// Reads the strings enum members stand for through their StringValueAttribute, and finds a
    /// member by its string.
    /// </summary>
    public static class StringEnum
    {
        /// <summary>
        /// The StringValue of the member, or null when the member has none.
        /// </summary>
        public static string GetStringValue(this Enum aValue)
        {
            FieldInfo lField = aValue.GetType().GetField(aValue.ToString());
            if (lField == null)
                return null;

            var lAttribute = (StringValueAttribute)Attribute.GetCustomAttribute(lField, typeof(StringValueAttribute));
            return lAttribute == null ? null : lAttribute.Value;
        }

        /// <summary>
        /// The member of aEnumType whose StringValue is aStringValue, ignoring case; null when no
        /// member has it.
        /// </summary>
        public static object Parse(Type aEnumType, string aStringValue)
        {
            foreach (FieldInfo lField in aEnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var lAttribute = (StringValueAttribute)Attribute.GetCustomAttribute(lField, typeof(StringValueAttribute));
                if (lAttribute != null && string.Equals(lAttribute.Value, aStringValue, StringComparison.OrdinalIgnoreCase))
                    return lField.GetValue(null);
            }

            return null;
        }
    }
}
