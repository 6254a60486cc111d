using System.Linq;
using System.Windows;
using System.Windows.Media;
using Ignite.Extensibility.Attributes;

namespace Ignite.Extensibility.Themes
{
    /// <summary>
    /// Builds theme colours and brushes, and fills a theme dictionary from its [ThemeProperty]
    /// members, each under its property name.
    /// </summary>
    public static class ThemeResourceBuilder
    {
        public static Color Color(string value)
        {
            return (Color)ColorConverter.ConvertFromString(value);
        }

        /// <summary>
        /// The brush is frozen, so it can be shared across threads and windows.
        /// </summary>
        public static Brush Brush(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }

        public static Brush Brush(string color)
        {
            return Brush(Color(color));
        }

        public static void GenerateTheme(ResourceDictionary theme)
        {
            foreach (var property in theme.GetType().GetProperties()
                .Where(p => p.GetCustomAttributes(typeof(ThemePropertyAttribute), true).Any()))
            {
                theme[property.Name] = property.GetValue(theme, null);
            }
        }
    }
}
