/*
 * Serves LookUpManager's queue collection as an entity reference service typed on QueueBase, so
 * the generic base can publish it to a designer context and look queues up by ID.
 */
using System;
using System.Collections.Generic;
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
    public class QueueReferenceService : EntityReferenceService<QueueCollection, QueueBase>
    {
        #region IEntityReferenceService Members

        /// <summary>
        /// Reads LookUpManager.Queue on every access, so Refresh in the base reloads that
        /// collection and Count counts it.
        /// </summary>
        public override QueueCollection Loaded
        {
            get { return LookUpManager.Queue; }
        }

        #endregion
        #region IDisposable Members

        public override void Dispose()
        {
        }
        #endregion
    }
}
