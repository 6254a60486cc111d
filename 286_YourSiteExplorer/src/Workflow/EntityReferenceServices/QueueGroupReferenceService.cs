/*
 * Serves LookUpManager's queue group collection as an entity reference service for QueueGroup
 * entities, so the generic base can publish it to a designer context and look groups up by ID.
 */
using System;
using System.Runtime.CompilerServices;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using Elderix.Routing.Workflow.Activities.Interfaces;
using System.Activities.Presentation;
using CallEventArgs = System.EventArgs;

namespace YourSiteExplorer.Workflow.EntityReferenceServices
{
    public class QueueGroupReferenceService : EntityReferenceService<QueueGroupCollection, QueueGroup>
    {
        #region IEntityReferenceService Members

        /// <summary>
        /// Reads LookUpManager.QueueGroup on every access, so Refresh reloads that collection and
        /// Contains checks it directly.
        /// </summary>
        public override QueueGroupCollection Loaded
        {
            get { return LookUpManager.QueueGroup; }
        }

        #endregion
        #region IDisposable Members

        public override void Dispose()
        {
        }
        #endregion
    }
}
