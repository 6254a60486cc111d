using System;
using System.Linq.Expressions;

namespace jaltaRen.Framework.Common.PropertyServices
{
  /// <summary>
  /// NotifyPropertyChangedBase for an object that names its changed properties by an expression
  /// over itself, such as i => i.Name (Monitor_QueueNow's queue members).
  /// </summary>
  /// <typeparam name="TSelf">The deriving type.</typeparam>
  public class NotifyPropertyChangedBase<TSelf> : NotifyPropertyChangedBase
  {
    /// <summary>
    /// Sets the property's field and raises PropertyChanged for the property the expression names,
    /// as the string form does.
    /// </summary>
    protected void SetPropertyValue<T>(ref T aProperty, T aNewValue, Expression<Func<TSelf, T>> aPropertyExpression)
    {
      SetPropertyValue(ref aProperty, aNewValue, ((MemberExpression)aPropertyExpression.Body).Member.Name);
    }
  }
}
