namespace jaltaRen.CustomControls.WpfConverters {

  using System;
  using System.Windows.Data;


  /// <summary>
  /// A multipurpose type converter.
  /// </summary>
  public class GeneralConverter : IValueConverter {

    /// <summary>
    /// Converts a value.
    /// </summary>
    /// <param name="aValue">The value to convert.</param>
    /// <param name="aTargetType">The type to convert to.</param>
    /// <param name="aParameter">Unused.</param>
    /// <param name="aCulture">Unused.</param>
    /// <returns>The 'aValue' parameter coerced to the 'aTargetType' parameter.</returns>    
    public object Convert(object aValue, Type aTargetType, object aParameter, System.Globalization.CultureInfo aCulture) {
      // Convert and ConvertBack share one routine, so both directions follow the same coercion
      // rules. Parameter and culture are ignored.
      return ConvertType(aValue, aTargetType);
    }


    /// <summary>
    /// Converts a value back to a specified type.
    /// </summary>
    /// <param name="aValue">The value to convert.</param>
    /// <param name="aTargetType">The type to convert to.</param>
    /// <param name="aParameter">Unused.</param>
    /// <param name="aCulture">Unused.</param>
    /// <returns>The 'aValue' parameter coerced to the 'aTargetType' parameter.</returns>    
    public object ConvertBack(object aValue, Type aTargetType, object aParameter, System.Globalization.CultureInfo aCulture) {
      return ConvertType(aValue, aTargetType);
    }


    /// <summary>
    /// Convert a value from one type to another.
    /// </summary>
    /// <param name="aValue">The value to convert.</param>
    /// <param name="aTargetType">The type to convert to.</param>
    /// <returns>The 'aValue' parameter coerced to the 'aTargetType' parameter.</returns>
    private static object ConvertType(object aValue, Type aTargetType) {
      // Calls the shared ValueConverter, so a change there also changes every binding that uses
      // this converter.
      return ValueConverter.Convert(aValue, aTargetType);
    }
   
  }
}
