/*
 * Wraps an EntityDataChange together with the changed entity of type T. The constructors copy the
 * change metadata field by field from the source change, including LastModified. Explicit
 * IEntityChange members expose ChangeType and LastModified by forwarding to the inherited
 * properties, so reading through the interface or the class gives the same values.
 */
using System;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace Elderix.Routing.Common.Entity
{
    public class EntityChange<T> : EntityDataChange, IEntityChange
    {
        public T Entity { get; set; }
        public bool IsHistorical { get; set; }

        /// <summary>
        /// Entity keeps its default value here, and callers can set it afterwards.
        /// </summary>
        public EntityChange(EntityDataChange change)
        {
            CopyChangeData(change);
        }

        public EntityChange(EntityDataChange change, T entity)
        {
            CopyChangeData(change);

            if (entity != null)
            {
                Entity = entity;
            }
        }

        /// <summary>
        /// The change argument must not be null, because each of its fields is read without a
        /// check.
        /// </summary>
        private void CopyChangeData(EntityDataChange change)
        {
            ChangeType = change.ChangeType;
            ComputerName = change.ComputerName;
            DeviceType = change.DeviceType;
            DeviceTypeFullName = change.DeviceTypeFullName;
            ID = change.ID;
            // MES-669: set the last modified time so entity repositories use it to determine if an event is outdated.
            LastModified = change.LastModified;
        }

        EntityDataChangeType IEntityChange.ChangeType { get { return ChangeType; } set { ChangeType = value; } }
        DateTime IEntityChange.LastModified { get { return LastModified; } set { LastModified = value; } }
    }
}
