using System;
using System.Activities;
using System.Activities.Presentation;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// A reference, by key K, to collections of configuration entities.
    /// </summary>
    public interface IEntityCollectionReference<K>
    {
        K Reference { get; set; }
        Type CollectionType { get; }
        IList<IEntityCollection> ResolveToCollection(NativeActivityContext context);
        IList<IEntityCollection> ResolveToCollection(EditingContext context);
        IList<ILookupValue> ResolveToLookup(NativeActivityContext context);
        IList<ILookupValue> ResolveToLookup(EditingContext context);
        bool ContainsNullReference(NativeActivityContext context);
        bool ContainsNullReference(EditingContext context);
    }

    public interface IEntityCollectionReference<K, T> : IEntityCollectionReference<K>
    {
        IList<T> Resolve(NativeActivityContext context);
        IList<T> Resolve(EditingContext context);
    }
}
