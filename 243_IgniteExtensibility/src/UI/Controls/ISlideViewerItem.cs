/*
 * Slide viewer entry: a title, a view source string and its element.
 */
using System.Windows;

namespace Ignite.Extensibility.UI.Controls
{
    public interface ISlideViewerItem
    {
        string Title { get; }
        string ViewSource { get; }

        FrameworkElement View { get; }
    }
}
