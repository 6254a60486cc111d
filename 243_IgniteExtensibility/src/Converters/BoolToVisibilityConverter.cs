/*
 * Closes the generic bool converter over Visibility; the attribute declares Boolean input and
 * Visibility output.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    [ValueConversion(typeof(Boolean), typeof(Visibility))]
    public class BoolToVisibilityConverter : BoolToValueConverter<Visibility>
    { }
}
