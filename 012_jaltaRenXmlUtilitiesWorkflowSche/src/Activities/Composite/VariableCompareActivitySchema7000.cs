/*
 * Converts a 6.X ActivityDecisionVariableCompare node into the 7.X VariableCompareActivity. The
 * constructor drops the 6.X properties listed in RemovedIn7X and calls Add for this class. It then
 * maps the ID, name and audit properties from their 6.X sources, with Name becoming SystemName and
 * FriendlyName becoming DisplayName. PreProcess moves the comparison branches and the fault branch
 * of the original node into the new ChildBranches and NoMatchBranch elements. ChildrenToProcess
 * adds the bookmark and those two elements to the children the base class returns.
 */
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
    [PFXmlVersion("7.X")]
    [PFXmlName("VariableCompareActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class VariableCompareActivitySchema7000 : VariableCompareActivitySchema6000
    {
        public VariableCompareActivitySchema7000()
            : base()
        {
            // Only the 6000 static properties that also appear in RemovedIn7X are removed; the
            // rest stay, and some are mapped again below.
            this.Remove<VariableCompareActivitySchema7000>(XmlProperty.GetStaticXmlProperties<VariableCompareActivitySchema6000>(this).Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));

            this.Add<VariableCompareActivitySchema7000>();

            this.Update<VariableCompareActivitySchema7000>(ID, VariableCompareActivitySchema6000.ID, Transformations.PassThroughValue);
            this.Update<VariableCompareActivitySchema7000>(SystemName, VariableCompareActivitySchema6000.Name, Transformations.PassThroughValue);
            this.Update<VariableCompareActivitySchema7000>(DisplayName, VariableCompareActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            this.Update<VariableCompareActivitySchema7000>(LastModifiedOn, VariableCompareActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<VariableCompareActivitySchema7000>(LastModifiedBy, VariableCompareActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<VariableCompareActivitySchema7000>(CreatedOn, VariableCompareActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            this.Update<VariableCompareActivitySchema7000>(CreatedBy, VariableCompareActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
        }

        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        // New for 7.0.0.2, used to be a manual FRIENDLYNAME element
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        // Moved to sub-element
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        // Moved to sub-element
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        // New for 7.0.0.2, sub-branches
        public static XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;
        // New for 7.0.0.2, no match
        public static XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;
        // New for 7.0.0.2
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union drops duplicates by reference, so nodes the base class already returns are not
            // repeated.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted], ChildBranches[converted], NoMatchBranch[converted] });
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Groups the original children by the schema type that recognises them, with one
            // dictionary entry per type.
            var childNodes = WorkflowXmlServices.GroupBySchemaType(original.ChildNodes.OfType<XmlNode>()).ToDictionary(g => g.Key, g => g);
            // Every comparison branch is copied straight into ChildBranches, whereas the fault
            // branch below goes under the first child of NoMatchBranch.
            if (childNodes.ContainsKey(typeof(BranchVariableCompareSchema6000)))
                foreach (var branch in childNodes[typeof(BranchVariableCompareSchema6000)])
                {
                    // ImportNode makes a deep copy owned by the current document, so the copy can
                    // be appended there and the original node is left as it was.
                    ChildBranches[processed].AppendChild(context.CurrentDocument.ImportNode(branch, true));
                }

            if (childNodes.ContainsKey(typeof(FaultBranchSchema6000)))
            {
                // Only the first fault branch is used, and unlike in the Execute activity its
                // Condition child is kept.
                NoMatchBranch[processed].FirstChild.AppendChild(context.CurrentDocument.ImportNode(childNodes[typeof(FaultBranchSchema6000)].First(), true));
            }
        }
    }
}
