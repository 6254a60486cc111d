using System;
using System.Activities;
using System.Activities.Tracking;

using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Activities.Properties;
using jaltaRen.Framework.Common.Logging;
using System.Diagnostics;
using Elderix.Routing.Workflow.Activities.Inqueue;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using  Elderix.Routing.Workflow.Activities.Extensions;
using  jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// This type represents an Activity for a synchronous workflow.
    /// This type defines the children of the Activity.
    /// </summary>
    public partial class WorkflowCanvasBase : SequenceActivity, ICanvas, IUniquelyIdentifiable, IAuditable
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public WorkflowCanvasBase(WorkflowType lWorkflowType)
            : base(lWorkflowType)
        {
        }

        #endregion

        #region Over-ridden Base Methods 

        /// <summary>
        /// Posts a tracking record when the sequence starts, then executes the canvas.
        /// </summary>
        /// <param name="context">Conversation context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // A null Sequence value is taken to mean the first execution, so the
            // "WorkflowExecuting" record is posted once per run rather than on each continuous
            // repeat.
            if (Sequence.Get(context) == null)
            {
                PostTrackingRecord(context);
            }
            base.Execute(context);
        }

        /// <summary>
        /// Validate 
        /// a) canvas is not empty if canvas setting continously execute is true.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            #region Empty Canvas

            if (ContinuouslyExecute)
            {
                // A continuously executing canvas with no activities is a metadata error, since it
                // would have nothing to run on each pass.
                if (Activities == null || Activities.Count == 0)
                    CacheError(metadata, Resources.ContinuouslyExecuteEmptyCanvasError);
            }
            #endregion

            Validate(metadata);
        }

        /// <summary>
        /// The checks of a kind of canvas beyond the empty-canvas one; the base has none.
        /// </summary>
        protected virtual void Validate(NativeActivityMetadata metadata)
        {
        }

        #endregion
        
        #region Private Methods        
        /// <summary>
        /// Posts an asynchronous tracking record with the given call id.
        /// </summary>
        /// <param name="context">Conversation context</param>
        private void PostTrackingRecord(NativeActivityContext context)
        {
            try
            {
                // Failures here, such as a missing media record, are logged at Verbose and
                // swallowed, so tracking never stops the workflow from starting.
                string globalCallId = MediaRecord.Get(context).GetVariableData<string>("<<GlobalCallId>>");

                var record = new CustomTrackingRecord("WorkflowExecuting")
                {
                    Data = 
                        {
                            { "ConversationId", globalCallId }
                        }
                };

                context.Track(record);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Verbose, "Unable to post tracking record. {0}", ex);
            }
        }
        #endregion
    }
}
