/*
 * Closes the generic bool converter over int and sets no TrueValue or FalseValue here.
 */
namespace Ignite.Extensibility.Converters
{
    public class BoolToIntConverter : BoolToValueConverter<int>
    {}
}
