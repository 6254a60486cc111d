/*
 * Defines the 7.X DNISDigitPatternCompare element as a subclass of the 6.X DNIS decision schema
 * and maps 6.X values onto it. The constructor first removes the inherited 6.X properties listed
 * in RemovedIn7X, then adds this type's own properties, then registers Update mappings that pass
 * values through. ChildrenToProcess adds the bookmark and the branch container nodes to the base
 * set. PreProcess copies the original element's 6.X digit-pattern branches into ChildBranches and
 * its fault branch into NoMatchBranch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow;
using System.Xml;
using Attr = jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [Attr.PFXmlVersion("7.X")]
    [Attr.PFXmlName("DNISDigitPatternCompare",
                    "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attr.PFXmlNamespace("x",
                         "http://schemas.microsoft.com/winfx/2006/xaml")]
    [Attr.PFXmlNamespace("prwaid",
                         "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class DnisActivitySchema7000 : DnisActivitySchema6000
    {
        public DnisActivitySchema7000()
        {
            // Only the inherited 6.X statics that RemovedIn7X contains are passed to Remove. Any
            // 6.X property not listed there stays inherited, so the audit fields below can still
            // be mapped.
            Remove<DnisActivitySchema7000>(from xp in XmlProperty.GetStaticXmlProperties<DnisActivitySchema6000>(this) where Constants7X.Properties.RemovedIn7X.Contains(xp) select xp);
            Add<DnisActivitySchema7000>();

            //For this Activity, we are passing through most Values
            this.Update<DnisActivitySchema7000>(ID, DnisActivitySchema6000.ID, Transformations.PassThroughValue);
            // In each call the first argument is the 7.X-side property and the second the 6.X-side
            // one. Here Name feeds SystemName and FriendlyName feeds DisplayName, while ID was
            // paired with itself just above.
            this.Update<DnisActivitySchema7000>(SystemName, DnisActivitySchema6000.Name, Transformations.PassThroughValue);
            this.Update<DnisActivitySchema7000>(DisplayName, DnisActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            // Timeout is a 7.X property on both sides, so it is paired with itself rather than fed
            // from a 6.X property.
            this.Update<DnisActivitySchema7000>(Timeout, Timeout, Transformations.PassThroughValue);
            // The four audit fields use the inherited 6.X property objects on both sides of the
            // mapping.
            this.Update<DnisActivitySchema7000>(DnisActivitySchema6000.LastModifiedOn, DnisActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<DnisActivitySchema7000>(DnisActivitySchema6000.LastModifiedBy, DnisActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<DnisActivitySchema7000>(DnisActivitySchema6000.CreatedOn, DnisActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            this.Update<DnisActivitySchema7000>(DnisActivitySchema6000.CreatedBy, DnisActivitySchema6000.CreatedBy, Transformations.PassThroughValue);

        }

        /// <summary>
        /// These are the properties added by 7.X. Bookmark, ChildBranches and NoMatchBranch are
        /// also returned by ChildrenToProcess, while MediaRecord and AnnotationText get no Update
        /// mapping in this constructor.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;
        public static XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Union merges the base children with the three container nodes read from the converted
        /// element through the property indexers, and drops duplicates.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { 
                Bookmark[converted], 
                ChildBranches[converted],
                NoMatchBranch[converted]
            });
        }

        /// <summary>
        /// Deep clones are appended, so the nodes in the original tree stay where they are.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Every child node of the original is grouped by schema type. A group whose key is
            // null is filed under typeof(PFXmlSchema), because a Dictionary cannot hold a null
            // key.
            var childNodes = original.ChildNodes.OfType<XmlNode>()
                                                .GroupBySchemaType()
                                                .ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema));

            // Each 6.X digit-pattern branch is cloned into ChildBranches in document order. With
            // no such branch, ChildBranches is left as it is.
            if (childNodes.ContainsKey(typeof(BranchDigitPatternSchema6000)))
            {
                foreach (XmlNode childNode in childNodes[typeof(BranchDigitPatternSchema6000)])
                {
                    ChildBranches[processed].AppendChild(childNode.CloneNode(true));
                }
            }

            if (childNodes.ContainsKey(typeof(FaultBranchSchema6000)))
            {
                // Only the first fault branch is used. It goes under NoMatchBranch's first child,
                // so that node must already have a child, and any further fault branches are
                // dropped.
                NoMatchBranch[processed].FirstChild.AppendChild(childNodes[typeof(FaultBranchSchema6000)].First().CloneNode(true));
            }
        }
    }
}
