/*
 * Closes the generic bool converter over Brush and sets no TrueValue or FalseValue here.
 */
using System.Windows.Media;

namespace Ignite.Extensibility.Converters
{
    public class BoolToBrushConverter : BoolToValueConverter<Brush>
    {}
}
