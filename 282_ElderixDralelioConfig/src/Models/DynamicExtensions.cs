/*
 * Converts between typed objects and string-keyed dictionaries through compiled expression trees.
 * FromDynamic matches T's writable properties to keys ignoring case and initializes a new T;
 * ToDynamic copies every public property into an ExpandoObject under lowercased names, which
 * FromDynamic's case-insensitive lookup still matches.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Elderix.DralelioConfig.Models
{
    public static class DynamicExtensions
    {
        public static T FromDynamic<T>(this IDictionary<string, object> dictionary)
        {
            List<MemberBinding> memberBindingList = new List<MemberBinding>();

            foreach (var item in typeof(T).GetProperties().Where(x => x.CanWrite))
            {
                // Throws if two keys differ only by case, such as "Id" and "id".
                var key = dictionary.Keys.SingleOrDefault(x => x.Equals(item.Name, StringComparison.OrdinalIgnoreCase));

                if (!string.IsNullOrEmpty(key))
                {
                    var value = dictionary[key];

                    // Throws when the value is not assignable to the property type, so a long for
                    // an int property fails.
                    MemberBinding memberBinding = Expression.Bind(item, Expression.Constant(value, item.PropertyType));

                    memberBindingList.Add(memberBinding);
                }
            }

            // T needs a parameterless constructor.
            var expression = Expression.Lambda<Func<T>>(Expression.MemberInit(Expression.New(typeof(T)), memberBindingList));

            Func<T> creatingObject = expression.Compile();

            return creatingObject();
        }

        public static dynamic ToDynamic<T>(this T obj)
        {
            IDictionary<string, object> expando = new ExpandoObject();
            foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
            {
                var ccc = Expression.Lambda<Func<object>>(Expression.Convert(Expression.Property(Expression.Constant(obj), propertyInfo), typeof(object))).Compile();
                var valueOfNameProperty = ccc();
                expando.Add(propertyInfo.Name.ToLower(), valueOfNameProperty);
            }

            return expando as ExpandoObject;
        }
    }
}
