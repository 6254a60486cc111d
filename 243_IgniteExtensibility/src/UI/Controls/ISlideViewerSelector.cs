/*
 * Selector over slide viewer items, exposing the WPF items and a settable current view.
 */
using System.Windows.Controls;

namespace Ignite.Extensibility.UI.Controls
{
    public interface ISlideViewerSelector
    {
        ItemCollection ViewerItems { get; }
        ISlideViewerItem SelectedView { get; set; }

    }
}
