using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.0.0.5")]
    [PFXmlName("ExecuteActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ExecuteActivitySchema7005 : ExecuteActivitySchema6000
    {
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        // ExecuteTimeout is a separate property so that 7.0.0.5 nodes, which carry it as a parseable integer,
        // can be told apart from later 7.X versions
        public static XmlProperty ExecuteTimeout = XmlProperty.Generate("ExecuteTimeout", "20000");
        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
        public static XmlProperty TimeoutBranch = Constants7X.Properties.TimeoutBranch;
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public ExecuteActivitySchema7005()
            : base()
        {
            // Of the properties declared static on the 6000 schema, only those also listed in
            // RemovedIn7X are removed; PromptType and WaitingForExecutionPromptName are removed
            // one by one below as well.
            this.Remove<ExecuteActivitySchema7005>(XmlProperty.GetStaticXmlProperties<ExecuteActivitySchema6000>(this).Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            this.Remove<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.PromptType);
            this.Remove<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.WaitingForExecutionPromptName);

            this.Add<ExecuteActivitySchema7005>();

            // Each Update names the target property first, the 6.X source second and then the
            // transformation; where both are the same property and PassThroughValue is used, the
            // value is carried over as it is.
            this.Update<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.ID, ExecuteActivitySchema6000.ID, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7005>(SystemName, ExecuteActivitySchema6000.Name, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7005>(DisplayName, ExecuteActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            // milliseconds became seconds
            this.Update<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.Timeout, ExecuteActivitySchema6000.Timeout, Transformations.PassThroughInt(20, i => i / 1000));
            // ExecuteTimeout is filled from the same 6.X Timeout with the same division, so both
            // end up with equal seconds: 20000 becomes 20, and 1500 becomes 1 because integer
            // division drops the fraction.
            this.Update<ExecuteActivitySchema7005>(ExecuteTimeout, ExecuteActivitySchema6000.Timeout, Transformations.PassThroughInt(20, i => i / 1000));
            this.Update<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.LastModifiedOn, ExecuteActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.LastModifiedBy, ExecuteActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.CreatedOn, ExecuteActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.CreatedBy, ExecuteActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.WaitingForExecutionPromptRefID, ExecuteActivitySchema6000.WaitingForExecutionPromptRefID, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.WaitForCompletion, ExecuteActivitySchema6000.WaitForCompletion, Transformations.PassThroughValue);
            this.Update<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.CutOffPromptOnExecutionComplete, ExecuteActivitySchema6000.CutOffPromptOnExecutionComplete, Transformations.PassThroughValue);
            // Process is carried over as a whole node rather than as a value.
            this.Update<ExecuteActivitySchema7005>(ExecuteActivitySchema6000.Process, ExecuteActivitySchema6000.Process, Transformations.PassThroughNode);
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Enumerable.Union drops duplicates by reference, so a node the base class already
            // returns is not listed twice.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> { Bookmark[converted] , Process[converted], SuccessBranch[converted], TimeoutBranch[converted], FailureBranch[converted] });
        }

        public override bool IsMatch(XmlNode node)
        {
            // Only an integer ExecuteTimeout identifies this version
            int i;

            if (XmlName.IsMatch(node) && ExecuteTimeout[node] != null && Int32.TryParse(ExecuteTimeout[node].Value, out i))
            {
                return true;
            }

            return false;
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Groups the original children by the schema type that recognises them; a group whose
            // key is null gets PFXmlSchema as its key instead, because ToDictionary throws on a
            // null key.
            var childNodes = WorkflowXmlServices.GroupBySchemaType(original.ChildNodes.OfType<XmlNode>()).ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema), g => g);

            // Only the first node of each branch type is used; it is deep-cloned so the original
            // tree is left as it was, and appended under the first child of the new branch
            // element, which therefore must already exist.
            if (childNodes.ContainsKey(typeof(SuccessBranchSchema6000)))
                SuccessBranch[processed].FirstChild.AppendChild(childNodes[typeof(SuccessBranchSchema6000)].First().CloneNode(true));

            if (childNodes.ContainsKey(typeof(TimeoutBranchSchema6000)))
                TimeoutBranch[processed].FirstChild.AppendChild(childNodes[typeof(TimeoutBranchSchema6000)].First().CloneNode(true));

            if (childNodes.ContainsKey(typeof(FaultBranchSchema6000)))
            {
                var n = childNodes[typeof(FaultBranchSchema6000)].First().CloneNode(true);
                // The fault branch's Condition child is taken off the clone before the clone goes
                // under FailureBranch; a clone without Condition is appended as it is.
                if(FaultBranchSchema6000.Condition[n] != null)
                    n.RemoveChild(FaultBranchSchema6000.Condition[n]);
                FailureBranch[processed].FirstChild.AppendChild(n);
            }
        }
    }
}
