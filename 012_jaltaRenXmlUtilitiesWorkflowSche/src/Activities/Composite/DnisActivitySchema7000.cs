/*
 * Describes the 7.x form of a digit-pattern compare element and how an element from the 6000
 * schema is carried into it. It declares new 7.x versions of several properties, removes three old
 * property names, and maps the rest with pass-through transformations, with MediaFilename becoming
 * MediaRecord. PreProcess then copies into the converted node each child element of the original
 * that no old-schema property resolves to and that is not a property element of the old activity,
 * so unrecognised children survive the conversion.
 */
using System;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlName("DNISDigitPatternCompare", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class DnisActivitySchema7000 : DnisActivitySchema6000
    {
        /// <summary>
        /// Redeclaring these names hides the same-named fields of the 6000 schema, so an
        /// unqualified name in this class means the 7.x property and a
        /// DnisActivitySchema6000-qualified name means the old one.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants6X.Properties.Bookmark;
        public static XmlProperty MediaRecord = XmlProperty.Generate("MediaRecord", "00000000-0000-0000-0000-000000000000");
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty NoMatchBranch = XmlProperty.Generate("NoMatchBranch", Constants7X.GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public DnisActivitySchema7000()
        {
            Add<DnisActivitySchema7000>();

            // Removed by name for this type only; the MediaFilename content still reaches
            // MediaRecord through the Update below.
            Remove<DnisActivitySchema7000>("MediaFilename"); //removed in 7007
            Remove<DnisActivitySchema7000>("SubroutineRefID"); //we never had subroutineRefID
            Remove<DnisActivitySchema7000>("RefID"); //dnis activity does not track refID       

            Update<DnisActivitySchema7000>(ID, DnisActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<DnisActivitySchema7000>(SystemName, DnisActivitySchema6000.SystemName, Transformations.PassThroughValue);
            Update<DnisActivitySchema7000>(DisplayName, DnisActivitySchema6000.DisplayName, Transformations.PassThroughValue);
            Update<DnisActivitySchema7000>(Bookmark, DnisActivitySchema6000.Bookmark, Transformations.PassThroughValue);
            // The one renamed property: the value read from the 6000 MediaFilename is written
            // unchanged to MediaRecord.
            Update<DnisActivitySchema7000>(MediaRecord, DnisActivitySchema6000.MediaFilename, Transformations.PassThroughValue);
            Update<DnisActivitySchema7000>(Timeout, DnisActivitySchema6000.Timeout, Transformations.PassThroughValue);

            //node exact matches            
            Update<DnisActivitySchema7000>(ChildBranches, DnisActivitySchema6000.ChildBranches, Transformations.PassThroughNodes);
            Update<DnisActivitySchema7000>(NoMatchBranch, DnisActivitySchema6000.NoMatchBranch, Transformations.PassThroughNode);
            Update<DnisActivitySchema7000>(AnnotationText, DnisActivitySchema6000.AnnotationText, Transformations.PassThroughValue);
        }

        /// <summary>
        /// GetType() is the runtime type, so for a DnisActivitySchema7000 instance the old type is
        /// DnisActivitySchema6000, and for a derived instance it is that class's direct base;
        /// nothing is copied when the direct base is PFXmlSchema itself.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {           
            if (GetType().BaseType != typeof(PFXmlSchema))
            {
                var oldType = GetType().BaseType;

                var originalSchema = WorkflowXmlServices.Schemas.All[oldType];
                var baseProperties = mXmlProperties[oldType];

                // A child is copied only if no old-schema property resolves to that same element
                // object and its local name does not start with the old element name plus a dot;
                // with DNISDigitPatternCompare as that name, a child named
                // DNISDigitPatternCompare.NoMatchBranch is skipped, while any other unclaimed
                // element is copied.
                foreach (var child in original.ChildNodes
                    .OfType<XmlElement>()
                    .Where(n => n != null && !baseProperties.Values.Any(property => property[original] == n) && !n.LocalName.StartsWith($"{originalSchema.XmlName.LocalName}.")))
                {
                    // CloneNode(true) copies the element with all its descendants, so the original
                    // tree keeps its own children.
                    converted.AppendChild(child.CloneNode(true));
                }              
            }
        }
    }
}
