/*
 * Closes the generic bool converter over string and defaults its true and false outputs to
 * resource strings.
 */
using Ignite.Extensibility.Properties;

namespace Ignite.Extensibility.Converters
{
    public class BoolToTextConverter : BoolToValueConverter<string>
    {
        public BoolToTextConverter()
        {
            TrueValue = Properties.Resources.True;
            FalseValue = Properties.Resources.False;
        }
    }
}
