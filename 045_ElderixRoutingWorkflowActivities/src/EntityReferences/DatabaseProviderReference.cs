/*
 * Refers to a database provider by ID. Run-time resolution goes through the static
 * DatabaseProvider.GetByID rather than a workflow extension, so the NativeActivityContext is not
 * consulted. Designer resolution uses the EditingContext services and returns null when they are
 * missing. Both ResolveToEntity overloads reuse Resolve.
 */
#region using

using System;
using System.Activities;
using System.Activities.Presentation;
using System.Linq;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

#endregion

namespace Elderix.Routing.Workflow.Activities.EntityReferences
{
    // DO NOT Delete OR Change the Namespace; this will break serialization of saved workflows with references to this class
    public class DatabaseProviderReference : EntityReference<DatabaseProvider>
    {
        #region Construction

        /// <summary>
        /// Takes no ID, so Reference keeps whatever the base class sets.
        /// </summary>
        public DatabaseProviderReference() { }
        public DatabaseProviderReference(Guid id) : base(id) { }
        public DatabaseProviderReference(DatabaseProvider entity) : base(entity.ID) { }

        #endregion

        #region Methods

        public override DatabaseProvider Resolve(NativeActivityContext context)
        {
            // A null result, meaning no provider with this ID, becomes an
            // InvalidOperationException, so this overload never returns null.
            var databaseProvider = DatabaseProvider.GetByID(Reference);
            if (databaseProvider != null)
            {
                return databaseProvider;
            }
            throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
        }

        public override DatabaseProvider Resolve(EditingContext context)
        {
            var equatorService = context.Services.GetService<IEntityReferenceService<DatabaseProvider>>();
            // Null when the designer has no reference service; SingleOrDefault throws on a
            // duplicated ID.
            return equatorService != null ? equatorService[this.Reference].SingleOrDefault() : null;
        }

        public override IEntity ResolveToEntity(NativeActivityContext context)
        {
            // Calls the NativeActivityContext overload, so an unknown ID throws.
            return this.Resolve(context);
        }

        public override ILookupValue ResolveToLookup(NativeActivityContext context)
        {
            throw new NotImplementedException();
        }

        public override IEntity ResolveToEntity(EditingContext context)
        {
            // Calls the EditingContext overload, so a missing service gives null.
            return this.Resolve(context);
        }

        public override ILookupValue ResolveToLookup(EditingContext context)
        {
            var lookupService = context.Services.GetService<IEntityLookupService<DatabaseProvider>>();
            // Null when no lookup service is registered.
            return lookupService != null ? lookupService[this.Reference] : null;
        }

        public override object Clone()
        {
            // The copy carries only the ID.
            return new DatabaseProviderReference(Reference);
        }

        #endregion
    }
}
