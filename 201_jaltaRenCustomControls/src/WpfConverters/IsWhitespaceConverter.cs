namespace jaltaRen.CustomControls.WpfConverters {

  using System;
  using System.Windows.Data;


  /// <summary>
  /// Determines if the 'value' parameter is null or whitespace
  /// </summary>
  [ValueConversion(typeof(string), typeof(bool))]
  public class IsWhitespaceConverter : IValueConverter {

    /// <summary>
    /// Determines if the 'value' parameter is null or whitespace.
    /// </summary>
    /// <param name="aValue">The string to check.</param>
    /// <param name="aTargetType">Unused.</param>
    /// <param name="aParameter">Unused.</param>
    /// <param name="aCulture">Unused.</param>
    /// <returns>True if 'value is whitespace, otherwise false.</returns>
    public object Convert(object aValue, Type aTargetType, object aParameter, System.Globalization.CultureInfo aCulture) {
      // Null is turned into an empty string, so null gives true. Other values go through ToString:
      // the integer 5 gives false, and "   " gives true.
      return string.IsNullOrWhiteSpace((aValue ?? string.Empty).ToString());
    }


    /// <summary>
    /// This function is not yet implemented.
    /// </summary>
    /// <param name="aValue">Unused.</param>
    /// <param name="aTargetType">Unused.</param>
    /// <param name="aParameter">Unused.</param>
    /// <param name="aCulture">Unused.</param>
    /// <exception cref="System.NotImplementedException">This method is not yet implemented.</exception>
    public object ConvertBack(object aValue, Type aTargetType, object aParameter, System.Globalization.CultureInfo aCulture) {
      throw new NotImplementedException();
    }

  }
}
