/*
 * Configures the generic base converter so true maps to true and false to false.
 */
namespace Ignite.Extensibility.Converters
{
    public class BoolToBoolConverter : BoolToValueConverter<bool>
    {
        public BoolToBoolConverter()
        {
            TrueValue = true;
            FalseValue = false;
        }
    }
}
