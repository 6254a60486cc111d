using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System;

namespace Elderix.Routing.Common.Entity
{
    /// <summary>
    /// Contract for a change record passed to entity processing, carrying its kind, whether it was
    /// already sent and when it changed.
    /// </summary>
    public interface IEntityChange
    {
    /// <summary>
    /// Represents the change in the entity. 
    /// </summary>
    EntityDataChangeType ChangeType { get; set; }

    /// <summary>
    /// Flag indicating if this change was historical. Historical indicates that this change was already sent.
    /// If it is already Sent there is no need to process it.
    /// </summary>
    bool IsHistorical { get; set; }
    

    /// <summary>
    /// This property is used for historical changes to ensure that there is no clean up coordination on the remote server after the last record is sent out.
    /// </summary>
    DateTime LastModified { get; set; }
}
}
