using System;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// A designer service, published in the editing context by the host for one entity type, that
    /// the entity references resolve their ids through: the entities loaded, grouped by id.
    /// </summary>
    public interface IEntityReferenceService<E> : ILookup<Guid, E>
    {
    }

    /// <summary>
    /// A designer service that gives the id and name of an entity of one type by its id.
    /// </summary>
    public interface IEntityLookupService<E>
    {
        ILookupValue this[Guid id] { get; }
    }
}
