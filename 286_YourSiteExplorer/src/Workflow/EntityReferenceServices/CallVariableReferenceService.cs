/*
 * Serves LookUpManager's call variable collection as an entity reference service; the generic base
 * builds lookup, counting, containment and publishing on the Loaded property supplied here.
 */
using System;
using System.Runtime.CompilerServices;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using Elderix.Routing.Workflow.Activities.Interfaces;
using System.Activities.Presentation;
using CallEventArgs = System.EventArgs;

namespace YourSiteExplorer.Workflow.EntityReferenceServices
{
    public class CallVariableReferenceService : EntityReferenceService<CallVariableCollection, CallVariable>
    {


        #region IEntityReferenceService Members

        /// <summary>
        /// Nothing is stored in this class: each access reads LookUpManager.CallVariableAll, so
        /// base members such as Refresh and Contains act on whatever that property returns.
        /// </summary>
        public override CallVariableCollection Loaded
        {
            get
            {
                return LookUpManager.CallVariableAll;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Holds no resources of its own, so disposal does nothing.
        /// </summary>
        public override void Dispose()
        {
        }
        #endregion
    }
}
