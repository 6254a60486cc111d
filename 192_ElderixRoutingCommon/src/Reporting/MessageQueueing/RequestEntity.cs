/*
 * Pairs any object with a deleted flag; the one-argument constructor marks the entity as not
 * deleted, while the parameterless one leaves Entity null and the flag false.
 */
using System;

namespace Elderix.Routing.Common.Reporting.MessageQueueing
{
    [Serializable]
    public class RequestEntity
    {
        public Object Entity { get; set; }
        public bool IsDeleted { get; set; }

        public RequestEntity()
        {
        }

        public RequestEntity( Object entity, bool isDeleted )
        {
            this.Entity = entity;
            this.IsDeleted = isDeleted;
        }

        public RequestEntity( Object entity )
            : this( entity, false )
        {
        }
    }// class RequestEntity
}// namespace global::Elderix.Routing.Common.Reporting.MessageQueueing
