/*
 * Ties a workflow to a make-busy reason by its ID. At run time the reason is looked up in the
 * MakeBusyReasons collection of the IConfigProvider extension; in the designer it comes from the
 * EditingContext services. Both ResolveToEntity overloads delegate to Resolve, so the two paths
 * share one lookup each. The ID constructor is the only one, so every instance carries an explicit
 * ID.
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
    public class BusyReasonReference : EntityReference<MakeBusyReason>
    {
        #region Construction

        public BusyReasonReference(Guid id) : base(id) { }

        #endregion

        #region Methods

        public override MakeBusyReason Resolve(NativeActivityContext context)
        {
            var cp = context.GetExtension<IConfigProvider>();
            if (cp != null)
            {
                // Null when no reason has this ID; SingleOrDefault throws if the ID appears twice.
                return cp.MakeBusyReasons.Query(mkb => mkb.SingleOrDefault(e => e.ID == this.Reference));
            }
            throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
        }

        public override MakeBusyReason Resolve(EditingContext context)
        {
            var equatorService = context.Services.GetService<IEntityReferenceService<MakeBusyReason>>();
            // Null when the designer has no reference service registered.
            return equatorService != null ? equatorService[this.Reference].SingleOrDefault() : null;
        }

        public override IEntity ResolveToEntity(NativeActivityContext context)
        {
            // Calls the NativeActivityContext overload of Resolve, so it throws just as Resolve
            // does when the extension is missing.
            return this.Resolve(context);
        }

        public override ILookupValue ResolveToLookup(NativeActivityContext context)
        {
            throw new NotImplementedException();
        }

        public override IEntity ResolveToEntity(EditingContext context)
        {
            // Calls the EditingContext overload, so a missing service gives null here too.
            return this.Resolve(context);
        }

        public override ILookupValue ResolveToLookup(EditingContext context)
        {
            var lookupService = context.Services.GetService<IEntityLookupService<MakeBusyReason>>();
            if (lookupService == null) return null;
            // Null when no lookup service is registered in the designer.
            return lookupService[this.Reference];
        }

        public override object Clone()
        {
            // The copy carries only the ID.
            return new BusyReasonReference(Reference);
        }

        #endregion
    }
}
