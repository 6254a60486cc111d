using System;

namespace Ignite.Extensibility.Extensions
{
    /// <summary>
    /// Represets a single stautus panel item in the IStatusPanelHost.
    /// </summary>
    public interface IStatusPanelItem
    {
        /// <summary>
        /// The panel ID is the key used by IStatusPanelHost.
        /// </summary>
        Guid PanelID { get; }
        IStatusPanelView View { get; }
    }
}
