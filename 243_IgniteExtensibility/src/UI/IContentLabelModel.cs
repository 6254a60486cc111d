using System.Windows.Media;

namespace Ignite.Extensibility.UI
{
    /// <summary>
    /// Represents the title and icon content used in labels throughout the console
    /// and related extensions.
    /// </summary>
    public interface IContentLabelModel
    {
        /// <summary>
        /// Title and Glyph are settable, so labels can change at run time.
        /// </summary>
        string Title { get; set; }
        Geometry Glyph { get; set; }
    }
}
