/*
 * Contract for a page bound to a business object container. It exposes a layout, plus loaded,
 * closing and dirty flags, and lifecycle calls for loading, showing, activating and refreshing,
 * with a Refreshed event.
 */
using System;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer
{
    public interface IEntityPage
    {
        event EventHandler Refreshed;

        DisplayLayout PageLayout { get; }

        bool IsLoaded { get; set; }
        bool IsClosing { get; set; }
        bool PageIsDirty { get; set; }

        IBusinessObjectContainer DataSourceContainer { get; set; }

        void LoadState();
        void ResetState();
        void Activate();
        void Refresh();

        void PageLoad();

        void PageShown();

    }
}
