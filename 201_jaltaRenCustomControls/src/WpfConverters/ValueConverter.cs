namespace jaltaRen.CustomControls.WpfConverters {

  using jaltaRen.Framework.Common.Reflection;
  using System;


  /// <summary>
  /// Converts from one type to another.
  /// </summary>
  internal static class ValueConverter {

    /// <summary>
    /// Converts the value into the targetType.
    /// </summary>
    /// <param name="aValue">The value to convert.</param>
    /// <param name="aTargetType">The type to convert to.</param>
    /// <returns>The converted value, or the default of the target type if it cannot be cast.</returns>
    public static object Convert(object aValue, Type aTargetType) {

      // A target of object, or an exact type match, passes through unchanged. A subclass instance
      // is not an exact match and goes on to ChangeType.
      if (aTargetType == typeof(object) || (aValue != null && aValue.GetType() == aTargetType)) {
        return aValue;
      }

      object result = aValue;

      #region Default Values ...

      // Null for a value-type target is replaced through Default(). For a reference-type target
      // the result stays null.
      if (aValue == null) {
        if (aTargetType.IsValueType) {
          result = aTargetType.Default();
        }

      } else {
        if (aValue is TimeSpan) {
          TimeSpan timeSpan = (TimeSpan)aValue;

          if (aTargetType == typeof(string)) {
            result = timeSpan.ToString();

          } else if (aTargetType == typeof(DateTime)) {
            // The span is added to DateTime.MinValue, so 01:30 becomes 01:30 on that first day.
            DateTime minTime = DateTime.MinValue;
            result = minTime.Add(timeSpan);

          } else {
            // Any other target receives the tick count as a long before ChangeType runs. One
            // second is 10,000,000 ticks.
            result = timeSpan.Ticks;

          }

        }

      }

      #endregion Default Values ...


      #region TimeSpan Converters ...

      // These branches run after the defaults block and overwrite its result. A null value matches
      // none of them.
      if (aTargetType == typeof(TimeSpan)) {
        if (aValue is string) {
          TimeSpan actionTime;

          // Unparseable text becomes TimeSpan.Zero instead of throwing.
          result = TimeSpan.TryParse((string)aValue, out actionTime) ? actionTime : TimeSpan.Zero;

        } else if (IsIntBase(aValue)) {
          // Integers are read as ticks, so 10,000,000 gives one second.
          result = TimeSpan.FromTicks(System.Convert.ToInt64(aValue));

        } else if (aValue is DateTime) {
          // Only the time-of-day part is kept and the date is dropped.
          result = ((DateTime)aValue).TimeOfDay;

        }

      }

      #endregion TimeSpan Converters ...
      
      // Only InvalidCastException is caught. A FormatException or OverflowException still
      // propagates, for example "abc" to int.
      try {
        return System.Convert.ChangeType(result, aTargetType);
      } catch (InvalidCastException) {
        return TypeUtil.Default(aTargetType);
      }
    }


    /// <summary>
    /// Determines if a value is an Int, Long, or Short.
    /// </summary>
    /// <param name="aValue">The value to check</param>
    /// <returns>True if the value is Int, Long, or Short.</returns>
    private static bool IsIntBase(object aValue) {
      // Only signed 16, 32 and 64-bit integers count. Byte, unsigned types and decimal do not.
      return (aValue is Int32 || aValue is Int16 || aValue is Int64);
    }

  }
}
