using System;
using System.Collections.Generic;

namespace Ignite.Extensibility.Extensions
{
    /// <summary>
    /// Represents a central dispatcher of status panels. Consumers can request reveal/conceal on a 
    /// per-panel basis.
    /// </summary>
    public interface IStatusPanelHost
    {
        /// <summary>
        /// Available holds every registered panel; Active holds those set and not cleared.
        /// </summary>
        List<IStatusPanelItem> AvailableStatusPanels { get; }

        List<IStatusPanelItem> ActiveStatusPanels { get; }

        IStatusPanelItem VisibleStatusPanel { get; }

        /// <summary>
        /// Registers a panel view under its ID; SetStatus and ClearStatus then use that ID.
        /// </summary>
        void AddStatus(Guid panelID, IStatusPanelView view);

        void SetStatus(Guid panelID);

        void ClearStatus(Guid panelID);

        /// <summary>
        /// Next and Previous move the visible panel through the active list.
        /// </summary>
        void NextStatus();

        void PreviousStatus();
    }
}
