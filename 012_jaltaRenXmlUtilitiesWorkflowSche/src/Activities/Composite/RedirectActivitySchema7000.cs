/*
 * Converts a 6.X redirect activity into the 7.X RedirectDigitPatternCompare element. The
 * constructor drops the 6.X properties listed in RemovedIn7X, calls Add with this type, and maps
 * the remaining identity, timeout and audit properties, with Name and FriendlyName renamed to
 * SystemName and DisplayName. PreProcess then moves the 6.X child elements into their new
 * containers. Digit-pattern branches go into ChildBranches and the fault branch goes into
 * NoMatchBranch. ChildrenToProcess adds those containers and the bookmark to the nodes to convert.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;
    using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    [PFXmlVersion("7.X")]
    [PFXmlName("RedirectDigitPatternCompare", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class RedirectActivitySchema7000 : RedirectActivitySchema6000
    {
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;
        public static XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Removal runs before Add and Update, as in the record schemas, so retired 6.X properties
        /// are gone before the 7.X ones are registered.
        /// </summary>
        public RedirectActivitySchema7000()
            : base()
        {
            // Remove previous properties
            this.Remove<RedirectActivitySchema7000>(XmlProperty.GetStaticXmlProperties<RedirectActivitySchema6000>(this)
                .Where((xp) => Constants7X.Properties.RemovedIn7X.Contains(xp))); ;

            // Add New Properties
            this.Add<RedirectActivitySchema7000>();

            // Mapped properties
            this.Update<RedirectActivitySchema7000>(RedirectActivitySchema6000.ID, RedirectActivitySchema6000.ID, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema7000>(RedirectActivitySchema7000.SystemName, RedirectActivitySchema6000.Name, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema7000>(RedirectActivitySchema7000.DisplayName, RedirectActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            // The unqualified Timeout here is the 7.X Constants7X field declared in this class, so
            // source and target are the same property.
            this.Update<RedirectActivitySchema7000>(RedirectActivitySchema7000.Timeout, Timeout, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema7000>(RedirectActivitySchema6000.LastModifiedOn, RedirectActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema7000>(RedirectActivitySchema6000.LastModifiedBy, RedirectActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema7000>(RedirectActivitySchema6000.CreatedOn, RedirectActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema7000>(RedirectActivitySchema6000.CreatedBy, RedirectActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Union adds the bookmark and both branch containers to the base children and drops any
        /// node already present.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> 
            { 
                Bookmark[converted],
                ChildBranches[converted],
                NoMatchBranch[converted]
            });
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Groups the original children by the schema that matches them. A null key becomes
            // typeof(PFXmlSchema) because ToDictionary throws on a null key.
            var children = original.ChildNodes.OfType<XmlNode>().GroupBySchemaType().ToDictionary((g) => g.Key != null ? g.Key : typeof(PFXmlSchema));
            if (children.ContainsKey(typeof(BranchDigitPatternSchema6000)))
            {
                // Each digit-pattern branch is deep-cloned before it is appended. AppendChild
                // would otherwise move the node out of the original tree, or throw if the two
                // trees belong to different documents.
                foreach (var node in children[typeof(BranchDigitPatternSchema6000)])
                    ChildBranches[processed].AppendChild(node.CloneNode(true));
            }
            // Only the first fault branch is copied, and it goes under the first child of
            // NoMatchBranch, not directly under NoMatchBranch.
            if (children.ContainsKey(typeof(FaultBranchSchema6000)))
                NoMatchBranch[processed].FirstChild.AppendChild(children[typeof(FaultBranchSchema6000)].First().CloneNode(true));
        }
    }
}
