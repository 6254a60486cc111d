using System;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Pages;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// The property page that edits a new entity, and the entity, as an add menu hands them on.
    /// </summary>
    public class PropertyPageEventArgs : EventArgs
    {
        public DataPageBase PropertyPage { get; set; }

        public IEntity Entity { get; set; }
    }
}
