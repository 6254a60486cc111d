/*
 * Canvas for outbound workflows; it defaults its WorkflowType to Outbound and declares that it can
 * induce idle.
 */
namespace Elderix.Routing.Workflow.Activities.Base
{
    using System.Activities;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

    using jaltaRen.Framework.Common;



    /// <summary>
    /// for specifying outbound workflows
    /// </summary>
    public class OutboundWorkflowCanvas : WorkflowCanvasBase
    {
	    public OutboundWorkflowCanvas(WorkflowType lWorkflowType) 
			: base(lWorkflowType)
	    {
	    }

	    public OutboundWorkflowCanvas()
            : this(WorkflowType.Outbound)
	    {
	    }

	    /// <summary>
	    /// Returning true lets this activity create bookmarks and idle the workflow; Windows
	    /// Workflow rejects bookmark creation from activities that report false.
	    /// </summary>
	    protected override bool CanInduceIdle
	    {
		    get { return true; }
	    }

	    #region Overridden Methods

	    protected override void CacheMetadata(NativeActivityMetadata metadata)
	    {
		    base.CacheMetadata(metadata);
	    }

        #endregion
    }
}
