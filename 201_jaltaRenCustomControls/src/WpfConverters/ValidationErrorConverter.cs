namespace jaltaRen.CustomControls.WpfConverters {

  using System;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Windows.Controls;
  using System.Windows.Data;


  /// <summary>
  /// A converter for validation errors. Returns the first error in string format.
  /// </summary>
  public class ValidationErrorConverter : IValueConverter {

    #region IValueConverter Members

    /// <summary>
    /// Converts a validation error to a string.
    /// </summary>
    /// <param name="aValue">The read-only observable collection of Validation Errors to convert.</param>
    /// <param name="aTargetType">Unused.</param>
    /// <param name="aParameter">Unused.</param>
    /// <param name="aCulture">Unused.</param>
    /// <returns>The first entry in the 'value' parameter as a string. If aValue is empty, it returns null.</returns>
    public object Convert(object aValue, Type aTargetType, object aParameter, System.Globalization.CultureInfo aCulture) {

      // The 'as' cast gives null for null input or any other collection type, so these return null
      // instead of throwing.
      ReadOnlyObservableCollection<ValidationError> errors = aValue as ReadOnlyObservableCollection<ValidationError>;

      if (errors != null && errors.Any()) {
        // Only the first error is shown. ErrorContent is returned as-is and left for the binding
        // target to turn into text.
        return errors.First().ErrorContent;

      } else {
        return null;

      }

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

    #endregion IValueConverter Members
  }
}
