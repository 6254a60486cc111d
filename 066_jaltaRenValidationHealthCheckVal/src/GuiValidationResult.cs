/*
 * Wraps an existing validation result for display and adds an icon chosen from its result type.
 */
using System;
using System.Windows.Media.Imaging;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class GuiValidationResult : ValidationResult
    {
         /// <summary>
         /// Copies every field from the source result. The AdditionalDetails list goes to the base
         /// constructor that stores it as given, so both objects share one list.
         /// </summary>
         public GuiValidationResult( ValidationResult result ) :
              base( result.ResultType , result.TestLabel , result.Text , 
                  result.DescriptiveTestLabel , result.AdditionalDetails)
         {
         }
         /// <summary>
         /// Error maps to error.ico, Warning to warning.ico and every other type to check.ico; each
         /// read creates a new BitmapImage from a relative URI.
         /// </summary>
         public BitmapImage ValidatorResultImage
        {
            get
            {
                switch( ResultType )
                {
                    case ValidationResultType.Error:
                    {
                        return new BitmapImage(new Uri("/images/error.ico", UriKind.Relative)); 
                    }
                    case ValidationResultType.Warning:
                    {
                        return new BitmapImage(new Uri("/images/warning.ico", UriKind.Relative)); ;
                    }
                    default:
                    {
                        return new BitmapImage(new Uri("/images/check.ico", UriKind.Relative)); ;
                    }
                }
            }
        }
    }
}
