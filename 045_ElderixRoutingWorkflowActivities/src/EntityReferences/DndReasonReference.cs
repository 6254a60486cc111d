/*
 * Ties a workflow to a do-not-disturb reason code by its ID. At run time the code is looked up in
 * the DNDReasons collection of the IConfigProvider extension, and in the designer through the
 * EditingContext services. Both ResolveToEntity overloads delegate to Resolve, and Clone copies
 * only the ID.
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
    public class DndReasonReference : EntityReference<DNDReasonCode>
    {
        /// <summary>
        /// The only constructor, so every instance needs an ID.
        /// </summary>
        public DndReasonReference(Guid id) : base(id) { }

        public override DNDReasonCode Resolve(NativeActivityContext context)
        {
            var cp = context.GetExtension<IConfigProvider>();
            if (cp != null)
            {
                // Null when no reason code has this ID; SingleOrDefault throws on a duplicated ID.
                return cp.DNDReasons.Query(dnd => dnd.SingleOrDefault(e => e.ID == this.Reference));
            }
            throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
        }

        public override DNDReasonCode Resolve(EditingContext context)
        {
            var equatorService = context.Services.GetService<IEntityReferenceService<DNDReasonCode>>();
            // Null when the designer has no reference service registered.
            if (equatorService != null) return equatorService[this.Reference].SingleOrDefault();
            return null;
        }

        public override IEntity ResolveToEntity(NativeActivityContext context)
        {
            // Throws, like Resolve, when the IConfigProvider extension is missing.
            return this.Resolve(context);
        }

        public override ILookupValue ResolveToLookup(NativeActivityContext context)
        {
            throw new NotImplementedException();
        }

        public override IEntity ResolveToEntity(EditingContext context)
        {
            // Null, like Resolve, when the designer service is missing.
            return this.Resolve(context);
        }

        public override ILookupValue ResolveToLookup(EditingContext context)
        {
            var lookupService = context.Services.GetService<IEntityLookupService<DNDReasonCode>>();
            if (lookupService == null) return null;
            // Null when no lookup service is registered.
            return lookupService[this.Reference];
        }

        public override object Clone()
        {
            return new DndReasonReference(Reference);
        }
    }
}
