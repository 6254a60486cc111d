using System.Linq;
using System.Reflection;
using System.Windows.Data;

namespace RealtimeExtension.Controllers
{
    //static so you can access it without instantisation
    public static class CardStatConverterFactory
    {
        //utility function to determine internal property types and generate the correct corresponding converter
        public static IValueConverter GetConverterForPropertyType(object source, string propertyName)
        {
            // Matches the public instance property by exact, case-sensitive name.
            PropertyInfo prop = source.GetType().GetProperties().FirstOrDefault(p => p.Name == propertyName);

            // An unknown name, or a property that is neither TimeSpan nor DateTime, returns null,
            // so the binding shows the raw value unconverted.
            if (prop != (PropertyInfo)null)
            {
                if (prop.PropertyType == typeof(System.TimeSpan))
                {
                    return new Ignite.Extensibility.Converters.SmartTimeConverter();
                }
                else if (prop.PropertyType == typeof(System.DateTime))
                {
                    return new Ignite.Extensibility.Converters.SmartDateConverter();
                }
            }
            return null;
        }
    }


}
