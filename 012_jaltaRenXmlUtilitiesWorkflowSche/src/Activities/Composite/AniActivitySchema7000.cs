/*
 * Describes the 7.X form of the ANI digit-pattern compare activity as a set of XmlProperty entries
 * derived from the 6.X schema, and moves the 6.X branch children into the new branch containers.
 * The constructor removes the 6.X properties that RemovedIn7X lists, calls Add for this type, then
 * pairs each 7.X property with its 6.X source through PassThroughValue. PreProcess copies child
 * nodes of the original, grouped by schema type, into ChildBranches and NoMatchBranch of the
 * processed node. ChildrenToProcess extends the base list with Bookmark and those two containers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.X")]
    [PFXmlName("ANIDigitPatternCompare", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class AniActivitySchema7000 : AniActivitySchema6000
    {
        /// <summary>
        /// SystemName and DisplayName are new at 7.X; the constructor fills them from the 6.X Name
        /// and FriendlyName.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;

        /// <summary>
        /// These declarations hide the same-named base fields, so an unqualified Bookmark or
        /// Timeout inside this class resolves to the 7.X constant.
        /// </summary>
        new public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        new public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        /// <summary>
        /// ChildBranches and NoMatchBranch name the containers that PreProcess fills from the
        /// original's child nodes.
        /// </summary>
        public static new XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;
        public static new XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;

        new public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union merges with set semantics, so a node that the base list already holds is not
            // repeated; Bookmark and the two branch containers follow the base children.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { 
                Bookmark[converted],
                ChildBranches[converted], 
                NoMatchBranch[converted]
            });
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // A group whose key is null is filed under PFXmlSchema, because ToDictionary throws on
            // a null key.
            var schemaGroup = WorkflowXmlServices.GroupBySchemaType(original.ChildNodes.OfType<XmlNode>())
                .ToDictionary<IGrouping<Type, XmlNode>, Type>(g =>
                {
                    return g.Key != null ? g.Key : typeof(PFXmlSchema);
                });

            if (schemaGroup.ContainsKey(typeof(BranchDigitPatternSchema6000)))
            {
                // Each BranchDigitPatternSchema6000 child is deep-cloned and appended in document
                // order; with three such branches, ChildBranches gains three copies and the
                // original is left untouched.
                foreach (XmlNode child in schemaGroup[typeof(BranchDigitPatternSchema6000)])
                {
                    ChildBranches[processed]
                        .AppendChild(child.CloneNode(true));
                }
            }

            if(schemaGroup.ContainsKey(typeof(FaultBranchSchema6000)))
            {
                // Only the first FaultBranchSchema6000 child is cloned, and it goes into the first
                // child of NoMatchBranch, so that element must already hold a child; a second
                // fault branch in the original is not copied.
                NoMatchBranch[processed].FirstChild.AppendChild(schemaGroup[typeof(FaultBranchSchema6000)].First().CloneNode(true));
            }
        }

        public AniActivitySchema7000()
            : base()
        {
            // Remove receives only those 6.X properties that RemovedIn7X also lists; the other 6.X
            // properties are not removed here.
            this.Remove<AniActivitySchema7000>(XmlProperty.GetStaticXmlProperties<AniActivitySchema6000>(this)
                .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            this.Add<AniActivitySchema7000>();
            // Each Update names the 7.X property first and its 6.X source second; ID and the audit
            // fields use the same property on both sides, while SystemName and DisplayName take
            // the 6.X Name and FriendlyName.
            this.Update<AniActivitySchema7000>(
                AniActivitySchema6000.ID,
                AniActivitySchema6000.ID,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema7000>(
                SystemName,
                AniActivitySchema6000.Name,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema7000>(
                DisplayName,
                AniActivitySchema6000.FriendlyName,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema7000>(
                Timeout,
                Timeout,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema7000>(
                AniActivitySchema6000.LastModifiedOn,
                AniActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema7000>(
                AniActivitySchema6000.LastModifiedBy,
                AniActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema7000>(
                AniActivitySchema6000.CreatedOn,
                AniActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema7000>(
                AniActivitySchema6000.CreatedBy,
                AniActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);

            
        }
    }
}
