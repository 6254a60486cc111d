/*
 * Generic base that exposes an entity collection, supplied by a subclass through Loaded, both as a
 * workflow designer service and as a lookup keyed by entity ID. Every member reads Loaded afresh,
 * so the subclass decides where the data lives. Publish registers the instance in an
 * EditingContext under IEntityReferenceService<E>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Activities.Presentation;
using Elderix.Routing.Workflow.Activities.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using Csla;

namespace YourSiteExplorer.Workflow.EntityReferenceServices
{
    public abstract class EntityReferenceService<C,E> : IEntityReferenceService<E>
        where C : EntityCollection<C, E>, IEntityCollection, new()
        where E : Entity<E>
    {
        #region IEntityReferenceService Members

        public void Publish(EditingContext context)
        {
            // Registration happens only if no service of this type is present yet, so a second
            // Publish for the same entity type leaves the first registered service in place.
            if (!context.Services.Contains<IEntityReferenceService<E>>())
                context.Services.Publish<IEntityReferenceService<E>>(this);
        }

        public abstract C Loaded
        {
            get;
        }

        public virtual void Refresh()
        {
            Loaded.Reload();
        }

        public bool Contains(Guid key)
        {
            return Loaded.Contains(key);
        }

        #endregion

        #region ILookup<Guid, E> Members

        public int Count
        {
            // Counts entities, not distinct IDs: with two entities sharing one ID, Count is 2
            // while the generic enumerator yields one group.
            get { return Loaded.AsQueryable().Count(); }
        }

        public IEnumerable<E> this[Guid key]
        {
            // The entities of one ID: the group of that key in GetEnumerator.
            get { return Loaded.Where(q => q.ID == key); }
        }

        public IEnumerator<IGrouping<Guid, E>> GetEnumerator()
        {
            return Loaded.AsQueryable().GroupBy(q => q.ID).GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator yields the entities themselves rather than the ID groups of
        /// the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return Loaded.GetEnumerator();
        }

        #endregion
        #region IDisposable Members

        public virtual void Dispose()
        {
        }

        #endregion
        #region IHostAppWorkflowService

        /// <summary>
        /// Matches the interface type that Publish registers the service under.
        /// </summary>
        public virtual Type ServiceType
        {
            get { return typeof(IEntityReferenceService<E>); }
        }

        #endregion
    }
}
