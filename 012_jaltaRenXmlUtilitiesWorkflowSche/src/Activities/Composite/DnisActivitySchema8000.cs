/*
 * Maps the 7.x digit-pattern compare element onto the 8.x form, which uses a different activity
 * namespace and adds a presentation prefix. The constructor registers the inherited properties for
 * this type and then pairs each with its 7000 or 6000 counterpart. The bookmark goes through the
 * 8.x bookmark reference transform, the child branches pass as a node set, and the rest pass
 * through unchanged. PreProcess repeats the 7000 logic, copying unclaimed child elements of the
 * original into the converted node.
 */
using System;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlName("DNISDigitPatternCompare", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwaid", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class DnisActivitySchema8000 : DnisActivitySchema7000
    {
        public DnisActivitySchema8000()
        {
            Add<DnisActivitySchema8000>();
            
            // ID and the created and modified properties are not redeclared in the 7000 schema, so
            // they are named through the 6000 class; the others use the 7000 fields that hide the
            // 6000 ones.
            Update<DnisActivitySchema8000>(ID, DnisActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<DnisActivitySchema8000>(SystemName, DnisActivitySchema7000.SystemName, Transformations.PassThroughValue);
            Update<DnisActivitySchema8000>(DisplayName, DnisActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Only the bookmark is transformed; every other pair keeps its value, node or node
            // set.
            Update<DnisActivitySchema8000>(Bookmark, DnisActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<DnisActivitySchema8000>(LastModifiedOn, DnisActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<DnisActivitySchema8000>(LastModifiedBy, DnisActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<DnisActivitySchema8000>(CreatedOn, DnisActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<DnisActivitySchema8000>(CreatedBy, DnisActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<DnisActivitySchema8000>(MediaRecord, DnisActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            Update<DnisActivitySchema8000>(Timeout, DnisActivitySchema7000.Timeout, Transformations.PassThroughValue);
            // Child branches are carried as a set with PassThroughNodes, unlike the single
            // NoMatchBranch node on the next line.
            Update<DnisActivitySchema8000>(DnisActivitySchema7000.ChildBranches, DnisActivitySchema7000.ChildBranches, Transformations.PassThroughNodes);
            Update<DnisActivitySchema8000>(NoMatchBranch, DnisActivitySchema7000.NoMatchBranch, Transformations.PassThroughNode);
            Update<DnisActivitySchema8000>(AnnotationText, DnisActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }

        /// <summary>
        /// For an instance of this class the direct base is DnisActivitySchema7000, so the old
        /// schema and its property map are the 7000 ones, the same as the inherited PreProcess
        /// would look up.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            if (GetType().BaseType != typeof(PFXmlSchema))
            {
                var oldType = GetType().BaseType;

                var originalSchema = WorkflowXmlServices.Schemas.All[oldType];
                var baseProperties = mXmlProperties[oldType];

                // Each child element whose local name does not start with the 7000 element name
                // plus a dot, and which no 7000 property resolves to, is cloned into the converted
                // node; one with that dotted prefix is left out.
                foreach (var child in original.ChildNodes
                    .OfType<XmlElement>()
                    .Where(n => n != null && !baseProperties.Values.Any(property => property[original] == n) && !n.LocalName.StartsWith($"{originalSchema.XmlName.LocalName}.")))
                {
                    converted.AppendChild(child.CloneNode(true));
                }             
            }
        }
    }
}
