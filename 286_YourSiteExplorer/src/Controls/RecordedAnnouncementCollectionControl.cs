using System;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// The entity picker for a recorded announcement: an EntityCollectionControl whose value is the
    /// chosen announcement's ID (Guid.Empty for none), as the data pages read and set it.
    /// </summary>
    public class RecordedAnnouncementCollectionControl : EntityCollectionControl
    {
    }
}
