/*
 * Closes the generic bool converter over Color and sets no TrueValue or FalseValue here.
 */
using System.Windows.Media;

namespace Ignite.Extensibility.Converters
{
    public class BoolToColorConverter : BoolToValueConverter<Color>
    {}
}
