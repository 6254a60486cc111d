/*
 * Converts between typed objects and ExpandoObject property bags by building and compiling
 * expression trees. ToDynamic reads every public property into lower-cased keys, and FromDynamic
 * writes matching keys back, so a round trip still works despite the case change.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Web;

namespace Elderix.RenvoVik.Infrastructure
{
  public static class DynamicExtensions
  {
    public static T FromDynamic<T>(this IDictionary<string, object> dictionary)
    {
      var result = new List<MemberBinding>();
      foreach (var sourceProperty in typeof(T).GetProperties().Where(x => x.CanWrite))
      {
        // Keys match property names ignoring case, so key "name" fills Name; two keys that differ
        // only in case make SingleOrDefault throw.
        string keyName = dictionary.Keys.SingleOrDefault(x => x.Equals(sourceProperty.Name, StringComparison.OrdinalIgnoreCase));
        if (!string.IsNullOrEmpty(keyName))
        {
          var dictionaryValue = dictionary[keyName];
          result.Add(Expression.Bind(sourceProperty, Expression.Constant(dictionaryValue)));
        }
      }

      // Expression.New requires a public parameterless constructor on T.
      return Expression.Lambda<Func<T>>(Expression.MemberInit(Expression.New(typeof(T)), result)).Compile().Invoke();
    }

    public static dynamic ToDynamic<T>(this T obj)
    {
      IDictionary<string, object> dictionary = new ExpandoObject();
      foreach (var propertyInfo in typeof(T).GetProperties())
      {
        // The property value is converted to object, so a property of any type can be read.
        object value = Expression.Lambda<Func<object>>(Expression.Convert(Expression.Property(Expression.Constant(obj), propertyInfo), typeof(object))).Compile().Invoke();
        dictionary.Add(propertyInfo.Name.ToLower(), value);
      }
      return dictionary as ExpandoObject;
    }
  }
}
