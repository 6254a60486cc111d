using System.Windows;

namespace Ignite.Extensibility.Themes
{
    /// <summary>
    /// Base of the application themes: a resource dictionary whose [ThemeProperty] members
    /// ThemeResourceBuilder.GenerateTheme enters as resources under their names.
    /// </summary>
    public class ThemeResourceDictionaryBase : ResourceDictionary
    {
    }
}
