/*
 * Contract for a uniquely identified container that wraps a list of business entities. It exposes
 * a name, dirty and new flags, the first entity, and the data source list and its type. It raises
 * events for disposing, showing, data source changes and refresh.
 */
using System;
using System.Collections;

using YourSiteExplorer.ObjectModel.Messages;
using YourSiteExplorer.ObjectModel.Types;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Interfaces;

namespace YourSiteExplorer.ObjectModel.Base
{
    public interface IBusinessObjectContainer : IUniqueID
    {
        event EventHandler<DisposingEventArgs> Disposing;
        event EventHandler<ContainerShowEventArgs> Showing;
        event EventHandler<ContainerDataSourceChangedEventArgs> DataSourceChanged;
        event EventHandler<RefreshEventArgs> Refreshed;

        bool IsChildContainer { get; set; }

        Boolean IsDirty { get; }
        Boolean IsDisposing { get; set; }
        Boolean IsNew { get; }

        String Name { get; }

        IEntity FirstEntity { get; }

        IList DataSource { get; set; }

        /// <summary>
        /// This Dispose takes a sender and the interface does not extend IDisposable, so a using
        /// block will not call it.
        /// </summary>
        void Dispose(Object sender);


        void Refresh();

        /// <summary>
        /// BeforeSave must validate the Entity.
        /// There is no need to call Schema Validation here,
        /// it should be performed internally in BeforeSave
        /// </summary>
        BeforeSaveResponse BeforeSave();

        SaveResponse Save();

        void Show();

        Type GetDataSourceType();
    }
}
