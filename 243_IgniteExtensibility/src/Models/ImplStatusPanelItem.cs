/*
 * Pairs a status panel's Guid with its view; both values are set once by the constructor and are
 * read-only from outside.
 */
namespace Ignite.Extensibility.Models
{
    using Ignite.Extensibility.Extensions;
    using System;
    
    public class ImplStatusPanelItem : IStatusPanelItem
    {
        public Guid PanelID { get; private set; }
        public IStatusPanelView View { get; private set; }

        public ImplStatusPanelItem(Guid panelID, IStatusPanelView view)
        {
            this.PanelID = panelID;
            this.View = view;
        }

    }
}
