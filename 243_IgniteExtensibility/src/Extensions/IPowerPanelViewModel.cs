/*
 * View model data for a power panel: its type key, visibility and title.
 */
using Ignite.Extensibility.UI;

namespace Ignite.Extensibility.Extensions
{
    public interface IPowerPanelViewModel
    {
        PowerPanelType ViewKey { get; }
        bool IsVisible { get; }
        string PanelTitle { get; }
    }
}
