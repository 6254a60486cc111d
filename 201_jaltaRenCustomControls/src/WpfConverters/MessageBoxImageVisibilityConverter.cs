namespace jaltaRen.CustomControls.WpfConverters {

  using System;
  using System.Windows;
  using System.Windows.Data;


  /// <summary>
  /// Converts a MessageBoxImage into a Visibility.
  /// </summary>
  internal class MessageBoxImageVisibilityConverter : IValueConverter {

    /// <summary>
    /// Shows the element only when the MessageBoxImage matches the parameter.
    /// </summary>
    /// <param name="aValue">The MessageBoxImage selection enum value.</param>
    /// <param name="aTargetType">Unused.</param>
    /// <param name="aParameter">The name of the MessageBoxImage to compare with.</param>
    /// <param name="aCulture">Unused.</param>
    /// <returns>Visible if the value matches the parameter, otherwise Collapsed.</returns>
    public object Convert(object aValue, Type aTargetType, object aParameter, System.Globalization.CultureInfo aCulture) {
      // The value is tested first, so a value that is not a MessageBoxImage gives Collapsed
      // without parsing the parameter. Otherwise the parameter must be a string holding a member
      // name. Enum.Parse throws on null or an unknown name. Aliased names such as "Stop" and
      // "Error" share a value, so either one matches.
      return aValue is MessageBoxImage && (MessageBoxImage)aValue == (MessageBoxImage)Enum.Parse(typeof(MessageBoxImage), (string)aParameter) ? Visibility.Visible : Visibility.Collapsed;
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
