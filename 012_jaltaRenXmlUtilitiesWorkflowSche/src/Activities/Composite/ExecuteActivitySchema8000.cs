using System.Xml;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ExecuteActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ExecuteActivitySchema8000 : ExecuteActivitySchema7006
    {
        public ExecuteActivitySchema8000()
            : base()
        {
            this.Update<ExecuteActivitySchema8000>(ID, ExecuteActivitySchema6000.ID, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(SystemName, ExecuteActivitySchema7005.SystemName, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(DisplayName, ExecuteActivitySchema7005.DisplayName, Transformations.PassThroughValue);
            // Bookmark goes through BookmarkReferenceTransform here, instead of being passed
            // through as a node as in 7.0.0.6.
            this.Update<ExecuteActivitySchema8000>(Bookmark, ExecuteActivitySchema7005.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<ExecuteActivitySchema8000>(MediaRecord, ExecuteActivitySchema7005.MediaRecord, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(LastModifiedOn, ExecuteActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(LastModifiedBy, ExecuteActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(CreatedOn, ExecuteActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(CreatedBy, ExecuteActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(Timeout, ExecuteActivitySchema6000.Timeout, Transformations.PassThroughInt(20000));
            // A 7.X ExecuteTimeout is either missing or TimeSpan text, as the inherited IsMatch
            // requires, so it is copied as a value instead of being converted from integer seconds
            // again.
            this.Update<ExecuteActivitySchema8000>(ExecuteTimeout, ExecuteActivitySchema7005.ExecuteTimeout, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(WaitingForExecutionPromptRefID, ExecuteActivitySchema6000.WaitingForExecutionPromptRefID, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(WaitForCompletion, ExecuteActivitySchema6000.WaitForCompletion, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(CutOffPromptOnExecutionComplete, ExecuteActivitySchema6000.CutOffPromptOnExecutionComplete, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema8000>(Process, ExecuteActivitySchema6000.Process, Transformations.PassThroughNode);
            this.Update<ExecuteActivitySchema8000>(TimeoutBranch, ExecuteActivitySchema7005.TimeoutBranch, Transformations.PassThroughNode);
            this.Update<ExecuteActivitySchema8000>(SuccessBranch, ExecuteActivitySchema7005.SuccessBranch, Transformations.PassThroughNode);
            this.Update<ExecuteActivitySchema8000>(FailureBranch, ExecuteActivitySchema7005.FailureBranch, Transformations.PassThroughNode);
            this.Update<ExecuteActivitySchema8000>(AnnotationText, ExecuteActivitySchema7005.AnnotationText, Transformations.PassThroughValue);
        }
    }
}
