/*
 * Points a saved workflow at an agent group by its ID and turns that ID back into the group when
 * needed. At run time the group comes from the AgentGroups collection of the IConfigProvider
 * workflow extension; in the designer it comes from services on the EditingContext. Run-time
 * lookups throw when the extension is missing, while designer lookups return null when a service
 * is missing, so designer callers must handle null. Clone copies only the ID.
 */
#region using

using System;
using System.Activities;
using System.Activities.Presentation;
using System.Linq;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

#endregion

namespace Elderix.Routing.Workflow.Activities.EntityReferences
{
    // DO NOT Delete OR Change the Namespace; this will break serialization of saved workflows with references to this class
    public class AgentGroupReference : EntityReference<AgentGroup>
    {
        public AgentGroupReference() { }
        public AgentGroupReference(Guid id) : base(id) { }
        /// <summary>
        /// Only the group's ID is kept, not the object, so resolving later picks up the group as it
        /// is stored at that time.
        /// </summary>
        public AgentGroupReference(AgentGroup agentGroupReferenceEntity) : base(agentGroupReferenceEntity.ID) { }

        public override AgentGroup Resolve(NativeActivityContext context)
        {
            var cp = context.GetExtension<IConfigProvider>();
            if (cp != null)
            {
                // SingleOrDefault yields null when no group has this ID and throws if two groups
                // share it.
                return cp.AgentGroups.Query(groups => groups.SingleOrDefault(ag => ag.ID == this.Reference));
            }
            throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
        }

        public override AgentGroup Resolve(EditingContext context)
        {
            var equatorService = context.Services.GetService<IEntityReferenceService<AgentGroup>>();
            if (equatorService == null) return null;
            // The service is indexed by ID and yields a sequence; SingleOrDefault gives null for
            // no match and throws for more than one.
            return equatorService[this.Reference].SingleOrDefault();
        }

        public override IEntity ResolveToEntity(NativeActivityContext context)
        {
            var cp = context.GetExtension<IConfigProvider>();
            if (cp != null)
            {
                // Same lookup as Resolve, returned through the IEntity interface.
                return cp.AgentGroups.Query(groups => groups.SingleOrDefault(ag => ag.ID == this.Reference));
            }
            throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
        }

        public override ILookupValue ResolveToLookup(NativeActivityContext context)
        {
            throw new NotImplementedException();
        }

        public override IEntity ResolveToEntity(EditingContext context)
        {
            var equatorService = context.Services.GetService<IEntityReferenceService<AgentGroup>>();
            if (equatorService == null) return null;
            return equatorService[this.Reference].SingleOrDefault();
        }

        public override ILookupValue ResolveToLookup(EditingContext context)
        {
            // Lookup values come from a separate service from the one Resolve uses, so either can
            // be absent while the other is present.
            var lookupService = context.Services.GetService<IEntityLookupService<AgentGroup>>();
            if (lookupService == null) return null;
            return lookupService[this.Reference];
        }

        public override object Clone()
        {
            // The copy shares nothing but the ID.
            return new AgentGroupReference(Reference);
        }
    }
}
