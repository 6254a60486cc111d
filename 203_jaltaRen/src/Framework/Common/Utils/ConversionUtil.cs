/*
 * Converts a value to a requested type by trying a chain of strategies in order. The first is the
 * target type's TypeConverter, then ToString for string targets, then a TimeSpan/Int64 tick
 * mapping, and finally Convert.ChangeType. The generic overload casts the object the non-generic
 * overload returns.
 */
using System;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Utils
{
    public static class ConversionUtil
    {
        public static T ConvertTo<T>(this Object aObject)
        {
            return (T)ConvertTo(aObject, typeof(T));
        }

        public static Object ConvertTo(this Object aObject, Type aTargetType)
        {
            if (aTargetType == null)
                throw new ArgumentNullException("aTargetType");

            if (aObject != null)
            {
                TypeConverter converter = TypeDescriptor.GetConverter(aTargetType);
                // The converter is tried first, so a converter that accepts the source type takes
                // precedence over the string and tick cases below.
                if (converter != null && converter.CanConvertFrom(aObject.GetType()))
                    return converter.ConvertFrom(aObject);

                if (aTargetType == typeof(String))
                    return aObject.ToString();

                // Equal support to "TimeSpan" to ".Net Ticks" (long) conversion
                if (aObject is TimeSpan && aTargetType == typeof(Int64))
                    return ((TimeSpan)aObject).Ticks;
                // Both directions use .NET ticks of 100 ns, so TimeSpan.FromSeconds(1) becomes
                // 10,000,000 and 10,000,000 becomes one second.
                if (aObject is Int64 && aTargetType == typeof(TimeSpan))
                    return TimeSpan.FromTicks((Int64)aObject);
            }

            // A null value skips all the cases above and reaches ChangeType directly.
            return Convert.ChangeType(aObject, aTargetType);
        }
    }
}
