/*
 * Refers to a call variable by ID and also records its VariableType, so the type is known without
 * resolving the variable. Resolve and ResolveToEntity fetch the variable definition from
 * configuration, through IConfigProvider at run time or the EditingContext services in the
 * designer. ResolveValue instead reads the variable's current value from a media record. Clone
 * copies both the ID and the type.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Linq;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace Elderix.Routing.Workflow.Activities.EntityReferences
{
    // DO NOT Delete OR Change the Namespace; this will break serialization of saved workflows with references to this class
    public class CallVariableReference : EntityReference<CallVariable>
    {
        /// <summary>
        /// Set from the entity, defaulted to String for a bare ID, and left at the enum default by
        /// the parameterless constructor.
        /// </summary>
        public VariableType VariableType { get; set; }

        public CallVariableReference() { }
        public CallVariableReference(Guid id) : base(id)
        {
            // A bare ID carries no type, so String is assumed; callers that know the real type
            // must set it afterwards.
            VariableType = VariableType.String;
        }
        public CallVariableReference(CallVariable entity) : base(entity.ID)
        {
            // Copied once at construction; a later change to the entity's type is not reflected
            // here.
            VariableType = entity.VariableType;
        }

        public override CallVariable Resolve(NativeActivityContext context)
        {
            var cp = context.GetExtension<IConfigProvider>();
            if (cp != null)
            {
                // Null when no variable has this ID; SingleOrDefault throws on a duplicated ID.
                return cp.CallVariables.Query(cvars => cvars.SingleOrDefault(v => v.ID == this.Reference));
            }
            throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
        }

        public T ResolveValue<T>(NativeActivityContext context, IMediaRecord mediaRecord)
        {
            // The context is not used: the value comes from the media record keyed by this
            // reference's ID, and T selects the type GetVariableData returns.
            return mediaRecord.GetVariableData<T>(Reference);
        }

        public override CallVariable Resolve(EditingContext context)
        {
            var equatorService = context.Services.GetService<IEntityReferenceService<CallVariable>>();
            // Null when the designer has no reference service; otherwise at most one match.
            return equatorService != null ? equatorService[this.Reference].SingleOrDefault() : null;
        }

        public override IEntity ResolveToEntity(NativeActivityContext context)
        {
            var cp = context.GetExtension<IConfigProvider>();
            if (cp != null)
            {
                return cp.CallVariables.Query(cvars => cvars.SingleOrDefault(v => v.ID == this.Reference));
            }
            throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
        }

        public override ILookupValue ResolveToLookup(NativeActivityContext context)
        {
            throw new NotImplementedException();
        }

        public override IEntity ResolveToEntity(EditingContext context)
        {
            var equatorService = context.Services.GetService<IEntityReferenceService<CallVariable>>();
            // Same lookup as Resolve(EditingContext), returned through the IEntity interface.
            if (equatorService != null) return equatorService[this.Reference].SingleOrDefault();
            return null;
        }

        public override ILookupValue ResolveToLookup(EditingContext context)
        {
            var lookupService = context.Services.GetService<IEntityLookupService<CallVariable>>();
            if (lookupService == null) return null;
            // Null when no lookup service is registered.
            return lookupService[this.Reference];
        }

        public override object Clone()
        {
            // VariableType is copied explicitly because the ID constructor would otherwise reset
            // it to String.
            return new CallVariableReference(Reference) {VariableType = VariableType};
        }
    }
}
