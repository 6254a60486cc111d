using System;
using System.Activities;
using System.Activities.Presentation;
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// A reference by id to a configuration entity, resolved at run time or in the designer.
    /// </summary>
    public interface IEntityReference
    {
        Guid Reference { get; set; }
        Type EntityType { get; }
        IEntity ResolveToEntity(NativeActivityContext context);
        IEntity ResolveToEntity(EditingContext context);
        ILookupValue ResolveToLookup(NativeActivityContext context);
        ILookupValue ResolveToLookup(EditingContext context);
        bool IsNullReference(NativeActivityContext context);
        bool IsNullReference(EditingContext context);
    }

    public interface IEntityReference<T> : IEntityReference
    {
        T Resolve(NativeActivityContext context);
        T Resolve(EditingContext context);
    }
}
