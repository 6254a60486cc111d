using System;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlName("ExecuteActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ExecuteActivitySchema7006 : ExecuteActivitySchema7005
    {
        public ExecuteActivitySchema7006()
            : base()
        {
            // ID and the other unqualified names resolve to the static properties inherited from
            // 7005 and 6000, so most pairs here map a property onto itself through
            // PassThroughValue or PassThroughNode.
            this.Update<ExecuteActivitySchema7006>(ID, ExecuteActivitySchema6000.ID, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(SystemName, ExecuteActivitySchema7005.SystemName, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(DisplayName, ExecuteActivitySchema7005.DisplayName, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(Bookmark, ExecuteActivitySchema7005.Bookmark, Transformations.PassThroughNode);
            this.Update<ExecuteActivitySchema7006>(MediaRecord, ExecuteActivitySchema7005.MediaRecord, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(LastModifiedOn, ExecuteActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(LastModifiedBy, ExecuteActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(CreatedOn, ExecuteActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(CreatedBy, ExecuteActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(Timeout, ExecuteActivitySchema6000.Timeout, Transformations.PassThroughInt(20000, i => i * 1000));
            // Integer seconds become a TimeSpan, so 20 becomes TimeSpan.FromSeconds(20), the same
            // value that is passed first.
            this.Update<ExecuteActivitySchema7006>(ExecuteTimeout, ExecuteActivitySchema7005.ExecuteTimeout, Transformations.IntToTimeSpan(TimeSpan.FromSeconds(20), i => TimeSpan.FromSeconds(i)));
            this.Update<ExecuteActivitySchema7006>(WaitingForExecutionPromptRefID, ExecuteActivitySchema6000.WaitingForExecutionPromptRefID, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(WaitForCompletion, ExecuteActivitySchema6000.WaitForCompletion, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(CutOffPromptOnExecutionComplete, ExecuteActivitySchema6000.CutOffPromptOnExecutionComplete, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7006>(Process, ExecuteActivitySchema6000.Process, Transformations.PassThroughNode);
            this.Update<ExecuteActivitySchema7006>(TimeoutBranch, ExecuteActivitySchema7005.TimeoutBranch, Transformations.PassThroughNode);
            this.Update<ExecuteActivitySchema7006>(SuccessBranch, ExecuteActivitySchema7005.SuccessBranch, Transformations.PassThroughNode);
            this.Update<ExecuteActivitySchema7006>(FailureBranch, ExecuteActivitySchema7005.FailureBranch, Transformations.PassThroughNode);
            this.Update<ExecuteActivitySchema7006>(AnnotationText, ExecuteActivitySchema7005.AnnotationText, Transformations.PassThroughValue);
        }

        public override bool IsMatch(XmlNode node)
        {
            // Matches when ExecuteTimeout is missing or holds a TimeSpan; an integer value belongs to 7.0.0.5
            int i;
            TimeSpan ts;

            if (XmlName.IsMatch(node) && (ExecuteTimeout[node] == null || (!Int32.TryParse(ExecuteTimeout[node].Value, out i) && TimeSpan.TryParse(ExecuteTimeout[node].Value, out ts))))
            {
                return true;
            }

            return false;
        }

        // Completely empty as we don't want to preprocess branches, that is already handled by 7.0.0.5 to 6.X
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context){}
    }
}
