/*
 * One-way WPF binding converter that turns a configuration business object into a vector glyph. It
 * picks a device-type glyph string by the value's runtime type and parses that string into a
 * Geometry for display.
 */
using Ignite.Extensibility.UI;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using static Ignite.Extensibility.UI.UniversalResources;

namespace MultimediaExtension.Converters
{
    public class BusinessObjectToGlyphDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = "";

            // Type checks run in order and the first match wins, so an object matching several of
            // these types gets the earlier glyph; null or any other type falls through to Unknown.
            if (value is Agent)
            {
                result = UniversalResources.DeviceTypeGlyphData(SystemDeviceType.Agent);

            }
            else if (value is QueueBase)
            {
                result = UniversalResources.DeviceTypeGlyphData(SystemDeviceType.Queue);

            }
            else if (value is QueueGroup)
            {
                result = UniversalResources.DeviceTypeGlyphData(SystemDeviceType.QueueGroup);

            }
            else if (value is AgentGroup)
            {
                result = UniversalResources.DeviceTypeGlyphData(SystemDeviceType.AgentGroup);

            }
            else if (value is Employee)
            {
                result = UniversalResources.DeviceTypeGlyphData(SystemDeviceType.Employee);
            }
            else
            {
                result = UniversalResources.DeviceTypeGlyphData(SystemDeviceType.Unknown);
            }

            // Geometry.Parse throws if the glyph string is not valid path markup.
            return Geometry.Parse(result);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported; converting back throws.
            throw new NotSupportedException();
        }
    }
}
