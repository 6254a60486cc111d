/*
 * Exact type tests used to classify record property types.
 */
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    internal static class TypeExtension
    {
        /// <summary>
        /// Returns true only for a constructed Nullable&lt;T&gt; such as int?, found by comparing
        /// its open generic definition.
        /// </summary>
        public static bool IsNullable(this Type aType)
        {
            return aType.IsGenericType && aType.GetGenericTypeDefinition() == typeof(Nullable<>);
        }
        /// <summary>
        /// Each check is exact type equality, so int? fails IsInt until it is unwrapped to int.
        /// </summary>
        public static bool IsDateTime(this Type type)
        {
            return type == typeof(DateTime);
        }

        public static bool IsInt(this Type type)
        {
            return type == typeof(int);
        }

        public static bool IsBool(this Type type)
        {
            return type == typeof(bool);
        }

        public static bool IsString(this Type type)
        {
            return type == typeof(string);
        }

        public static bool IsGuid(this Type type)
        {
            return type == typeof(Guid);
        }

        public static bool IsLong(this Type type)
        {
            return type == typeof(long);
        }
    }
}
