// Stand-in for CSLA .NET: small reflection helpers (Csla.Utilities, CallType).
using System;
using System.Reflection;

namespace Csla
{
    // internal: the program has its own CallType that code importing Csla names unqualified
    internal enum CallType { Get, Let, Method, Set }

    internal static class Utilities
    {
        /// <summary>Gets or sets a property, or calls a method, by name.</summary>
        public static object CallByName(object target, string methodName, CallType callType, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
            var type = target.GetType();
            switch (callType)
            {
                case CallType.Get:
                    return GetProperty(type, methodName, flags).GetValue(target, null);
                case CallType.Let:
                case CallType.Set:
                    GetProperty(type, methodName, flags).SetValue(target, args[0], null);
                    return null;
                default:
                    return type.GetMethod(methodName, flags).Invoke(target, args);
            }
        }

        private static PropertyInfo GetProperty(Type type, string name, BindingFlags flags)
        {
            // the most derived declaration wins where a property is redeclared with 'new'
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            throw new MissingMemberException(type.FullName, name);
        }

        public static bool IsNumeric(object value)
        {
            double d;
            return value != null && double.TryParse(value.ToString(), out d);
        }

        public static object CoerceValue(Type desiredType, Type valueType, object oldValue, object value)
        {
            if (value == null || desiredType.IsAssignableFrom(valueType)) return value;
            var target = Nullable.GetUnderlyingType(desiredType) ?? desiredType;
            if (target.IsEnum) return Enum.Parse(target, value.ToString());
            if (target == typeof(Guid)) return new Guid(value.ToString());
            return Convert.ChangeType(value, target);
        }
    }
}
