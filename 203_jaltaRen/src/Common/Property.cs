using System;
using System.Linq.Expressions;

namespace jaltaRen.Common
{
    /// <summary>
    /// The name of a property of T taken from a lambda (x => x.Member), for PropertyChanged checks.
    /// </summary>
    public static class Property<T>
    {
        public static string Name<TProperty>(Expression<Func<T, TProperty>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }
    }
}
