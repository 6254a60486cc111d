/*
 * Closes the generic bool converter over double and sets no TrueValue or FalseValue here.
 */
namespace Ignite.Extensibility.Converters
{
    public class BoolToDoubleConverter : BoolToValueConverter<double>
    {}
}
