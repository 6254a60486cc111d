/*
 * Closes the generic bool converter over GridLength and sets no TrueValue or FalseValue here.
 */
using System.Windows;

namespace Ignite.Extensibility.Converters
{
    public class BoolToGridLengthConverter : BoolToValueConverter<GridLength>
    {}
}
