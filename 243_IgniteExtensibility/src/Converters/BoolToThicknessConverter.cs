/*
 * Closes the generic bool converter over Thickness and sets no TrueValue or FalseValue here.
 */
using System.Windows;

namespace Ignite.Extensibility.Converters
{
    public class BoolToThicknessConverter : BoolToValueConverter<Thickness>
    {}
}
