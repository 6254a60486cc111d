using System;
using System.Linq;
using System.Linq.Expressions;

namespace jalreVia
{
    /// <summary>
    /// Property names taken from expressions such as () => EmployeeId, for change notices (it stood
    /// nowhere; written from EmployeeStateMonitor's calls).
    /// </summary>
    internal static class ReflectionHelper
    {
        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            // A value-type property read as object is wrapped in a Convert.
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }

        public static string[] GetPropertyNames(params Expression<Func<object>>[] properties)
        {
            return properties.Select(GetPropertyName).ToArray();
        }
    }
}
