namespace jaltaRen.CustomControls.WpfConverters {

  using System;
  using System.Globalization;
  using System.Windows.Data;


  /// <summary>
  /// Multiplies an input given as an output.
  /// </summary>
  public class MultiplyConverter : IValueConverter {

    #region IValueConverter Members

    /// <summary>
    /// Multiplies a value and a parameter given as an output.
    /// </summary>
    /// <param name="aValue">The value to multiple.</param>
    /// <param name="aTargetType">Unused.</param>
    /// <param name="aParameter">The multiplication parameter.</param>
    /// <param name="aCulture">Unused.</param>
    /// <returns>The 'value' parameter multiplied by the 'parameter' parameter as a double.</returns>
    public object Convert(object aValue, Type aTargetType, object aParameter, CultureInfo aCulture) {
      // Strings passed as the value are read in the current culture. The result is always a double
      // whatever the target type. For example, a value of 200 with the parameter "0.5" gives
      // 100.0.
      return System.Convert.ToDouble(aValue) * ConvertParameter(aParameter);
    }


    /// <summary>
    /// Divides a value by a parameter given as an input.
    /// </summary>
    /// <param name="aValue">The value to multiple.</param>
    /// <param name="aTargetType">Unused.</param>
    /// <param name="aParameter">The multiplication parameter.</param>
    /// <param name="aCulture">Unused.</param>
    /// <returns>The 'value' parameter divided by the 'parameter' parameter as a double.</returns>
    public object ConvertBack(object aValue, Type aTargetType, object aParameter, CultureInfo aCulture) {
      // Reverses the multiplication applied by Convert.
      return System.Convert.ToDouble(aValue) / ConvertParameter(aParameter);
    }

    #endregion IValueConverter Members


    /// <summary>
    /// Converts the parameter into a double.
    /// </summary>
    /// <param name="aParameter">The parameter to convert.</param>
    /// <returns>The parameter converted to a double.</returns>
    private static double ConvertParameter(object aParameter) {
      // The parameter must be a string. A non-string throws InvalidCastException and null throws
      // ArgumentNullException. Invariant culture means "0.5" parses the same on every locale.
      return double.Parse((string)aParameter, CultureInfo.InvariantCulture);
    }

  }
}
