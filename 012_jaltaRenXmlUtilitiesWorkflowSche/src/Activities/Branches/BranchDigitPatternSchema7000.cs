/*
 * Defines the 7.X BranchPattern element and how 6.X branch-pattern data reaches it. The
 * constructor runs after the 6.X constructor, removes the properties dropped in 7.X, registers its
 * own, and pairs each kept 7.X property with its 6.X source and a transformation. During
 * processing, PreProcess copies the recognized child elements of the original into the Activities
 * node. ChildrenToProcess then lists Bookmark, Condition and Activities for further processing.
 * Through IMakeObsolete, the class also builds BranchPattern nodes from obsolete
 * ActivityBranchPatternsReportable elements.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
    [PFXmlVersion("7.X")]
    [PFXmlName("BranchPattern", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class BranchDigitPatternSchema7000 : BranchDigitPatternSchema6000, IMakeObsolete<ActivityBranchPatternsReportableSchema6000>, IMakeObsolete
    {
        public BranchDigitPatternSchema7000()
        {
            // Takes the static properties inherited from the 6.X schema and removes only those
            // listed in Constants7X.Properties.RemovedIn7X.
            Remove<BranchDigitPatternSchema7000>(XmlProperty.GetStaticXmlProperties<BranchDigitPatternSchema6000>(this).Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            // MaskBranchResult is also removed by name, whether or not the list above already
            // contains it.
            Remove<BranchDigitPatternSchema7000>(BranchDigitPatternSchema6000.MaskBranchResult);
            Add<BranchDigitPatternSchema7000>();
            // Each Update names the 7.X property first and its 6.X source second; ID, the
            // timestamps and the author fields keep both their names and their values.
            Update<BranchDigitPatternSchema7000>(BranchDigitPatternSchema6000.ID, BranchDigitPatternSchema6000.ID, Transformations.PassThroughValue);
            // Name and FriendlyName become SystemName and DisplayName with unchanged values, the
            // same pairing that ConvertObsolete uses.
            Update<BranchDigitPatternSchema7000>(BranchDigitPatternSchema7000.SystemName, BranchDigitPatternSchema6000.Name, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema7000>(BranchDigitPatternSchema7000.DisplayName, BranchDigitPatternSchema6000.FriendlyName, Transformations.PassThroughValue);
            // Condition holds child content rather than a text value, so it is passed through as a
            // node.
            Update<BranchDigitPatternSchema7000>(BranchDigitPatternSchema6000.Condition, BranchDigitPatternSchema6000.Condition, Transformations.PassThroughNode);
            Update<BranchDigitPatternSchema7000>(BranchDigitPatternSchema6000.LastModifiedOn, BranchDigitPatternSchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema7000>(BranchDigitPatternSchema6000.LastModifiedBy, BranchDigitPatternSchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema7000>(BranchDigitPatternSchema6000.CreatedOn, BranchDigitPatternSchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema7000>(BranchDigitPatternSchema6000.CreatedBy, BranchDigitPatternSchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema7000>(BranchDigitPatternSchema6000.IsReportable, BranchDigitPatternSchema6000.IsReportable, Transformations.PassThroughBool(false));
        }
        /// <summary>
        /// Properties introduced in 7.X; together with the inherited 6.X fields, they form the set
        /// that the 8.X subclass maps.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty Activities = Constants7X.Properties.Activities;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;
        /// <summary>
        /// Adds the Bookmark, Condition and Activities nodes of the converted element to what the
        /// base class returns. Union drops a node that is already in the base list, comparing
        /// XmlNode instances by reference.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> { Bookmark[converted], Condition[converted], Activities[converted] });
        }
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            // Groups the original's child nodes by schema type, files the group with no schema
            // under typeof(PFXmlSchema), and keeps only that entry. As a result, unrecognized
            // holds the children that no specific schema claims.
            var unrecognized = WorkflowXmlServices.GroupBySchemaType(original.ChildNodes.OfType<XmlNode>()).ToDictionary(g => (g.Key != null) ? g.Key : typeof(PFXmlSchema)).Where(kvp => kvp.Key == typeof(PFXmlSchema));
            foreach (XmlNode child in original.ChildNodes.OfType<XmlNode>())
            {
                // Only children outside the unrecognized group are kept. For example, given a
                // recognized activity element and an unknown element, only the activity is copied.
                if (!unrecognized.Any(p => p.Value.Contains(child)))
                {
                    // Deep-clones the child so the copy brings all its descendants and the
                    // original tree is not changed.
                    Activities[converted].AppendChild(child.CloneNode(true));
                }
            }
        }

        /// <summary>
        /// Builds a fresh 7.X node in the current document and copies the fields one by one: Name
        /// becomes SystemName, FriendlyName becomes DisplayName, and the rest keep their names.
        /// MaskBranchResult and IsDirty are not carried over.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, ActivityBranchPatternsReportableSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            XmlNode node = GenerateNode(context.CurrentDocument, context);
            BranchDigitPatternSchema6000.ID[node].Value = ActivityBranchPatternsReportableSchema6000.ID[obsolete].Value;
            SystemName[node].Value = ActivityBranchPatternsReportableSchema6000.Name[obsolete].Value;
            DisplayName[node].Value = ActivityBranchPatternsReportableSchema6000.FriendlyName[obsolete].Value;
            BranchDigitPatternSchema6000.LastModifiedOn[node].Value = ActivityBranchPatternsReportableSchema6000.LastModifiedOn[obsolete].Value;
            BranchDigitPatternSchema6000.CreatedOn[node].Value = ActivityBranchPatternsReportableSchema6000.CreatedOn[obsolete].Value;
            BranchDigitPatternSchema6000.LastModifiedBy[node].Value = ActivityBranchPatternsReportableSchema6000.LastModifiedBy[obsolete].Value;
            BranchDigitPatternSchema6000.CreatedBy[node].Value = ActivityBranchPatternsReportableSchema6000.CreatedBy[obsolete].Value;
            // Condition is copied only when the obsolete node has one with a child, and only its
            // first child is taken. ImportNode is needed because the obsolete node belongs to
            // another XmlDocument, and AppendChild rejects nodes owned by a different document.
            if (ActivityBranchPatternsReportableSchema6000.Condition[obsolete] != null && ActivityBranchPatternsReportableSchema6000.Condition[obsolete].FirstChild != null)
                BranchDigitPatternSchema6000.Condition[node].AppendChild(context.CurrentDocument.ImportNode(ActivityBranchPatternsReportableSchema6000.Condition[obsolete].FirstChild, true));
            BranchDigitPatternSchema6000.IsReportable[node].Value = ActivityBranchPatternsReportableSchema6000.IsReportable[obsolete].Value;
            return node;
        }

        /// <summary>
        /// Untyped entry point for IMakeObsolete: it dispatches to the typed overload for
        /// ActivityBranchPatternsReportable schemas and returns null for any other schema type.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, PFXmlSchema obsoleteSchema, XmlConversionContext context)
        {
            return (obsoleteSchema is ActivityBranchPatternsReportableSchema6000) ? ConvertObsolete(obsolete, (ActivityBranchPatternsReportableSchema6000)obsoleteSchema, context) : null;
        }
    }
}
