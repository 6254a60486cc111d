using System.Windows.Media;
using Ignite.Extensibility.UI;

namespace Ignite.Extensibility.Extensions
{
    /// <summary>
    /// Represents the view component of a status panel.
    /// </summary>
    public interface IStatusPanelView : IContentLabelModel
    {
        /// <summary>
        /// Brush shown as the panel status colour.
        /// </summary>
        Brush StatusColor { get; }
    }
}
