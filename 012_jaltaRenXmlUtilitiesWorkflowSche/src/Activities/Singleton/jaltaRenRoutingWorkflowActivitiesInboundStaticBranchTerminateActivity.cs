/*
 * Defines two versions of the terminate activity schema. The 7.X class derives directly from the
 * base schema type and only registers its properties. The 8.X class derives from 7.X, so its
 * constructor runs after the 7.X one, and it maps every property to its same-named 7.X property.
 * Values pass through unchanged, except the bookmark, which the shared 8.X bookmark reference
 * transform rewrites. The 7.X class also adds the bookmark node to the children processed during
 * conversion, and 8.X inherits that behaviour.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    #region 8.X
    [PFXmlVersion("8.X")]
    [PFXmlName("TerminateActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class TerminateActivitySchema8000 : TerminateActivitySchema7000
    {
        /// <summary>
        /// Every source and target is named through the 7.X class. That class derives straight from
        /// PFXmlSchema and has no Remove step, so 8.X starts from the full 7.X property set.
        /// </summary>
        public TerminateActivitySchema8000()
        {
            Add<TerminateActivitySchema8000>();

            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.ID, TerminateActivitySchema7000.ID, Transformations.PassThroughValue);
            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.SystemName, TerminateActivitySchema7000.SystemName, Transformations.PassThroughValue);
            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.DisplayName, TerminateActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark is the only property whose value is rewritten between 7.X and 8.X; the same
            // transform is used for the answer and delay activities.
            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.Bookmark, TerminateActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.MediaRecord, TerminateActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            // Reason is declared only in this schema, not in Constants7X, and it is copied
            // unchanged like the shared properties.
            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.Reason, TerminateActivitySchema7000.Reason, Transformations.PassThroughValue);
            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.LastModifiedOn, TerminateActivitySchema7000.LastModifiedOn, Transformations.PassThroughValue);
            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.LastModifiedBy, TerminateActivitySchema7000.LastModifiedBy, Transformations.PassThroughValue);
            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.CreatedOn, TerminateActivitySchema7000.CreatedOn, Transformations.PassThroughValue);
            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.CreatedBy, TerminateActivitySchema7000.CreatedBy, Transformations.PassThroughValue);
            Update<TerminateActivitySchema8000>(TerminateActivitySchema7000.AnnotationText, TerminateActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }
    #endregion

    #region 7.X
    /// <summary>
    /// The 8.X version keeps this element name but moves to a different CLR namespace root. It
    /// replaces the prwais and prwab prefixes with mrwais and mrwab and adds sap2010.
    /// </summary>
    [PFXmlVersion("7.X")]
    [PFXmlName("TerminateActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class TerminateActivitySchema7000 : PFXmlSchema
    {
        /// <summary>
        /// Nothing is removed or mapped here, because 7.X is the root of this chain; the
        /// constructor only registers the class.
        /// </summary>
        public TerminateActivitySchema7000()
        {
            Add<TerminateActivitySchema7000>();
        }

        public static XmlProperty ID = Constants7X.Properties.ID;

        public static XmlProperty SystemName = Constants7X.Properties.SystemName;

        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;

        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;

        public static XmlProperty LastModifiedOn = Constants7X.Properties.LastModifiedOn;

        public static XmlProperty CreatedOn = Constants7X.Properties.CreatedOn;

        public static XmlProperty LastModifiedBy = Constants7X.Properties.LastModifiedBy;

        public static XmlProperty CreatedBy = Constants7X.Properties.CreatedBy;

        /// <summary>
        /// Reason is the only property in this file generated with XmlNodeFormat.Attribute. The
        /// properties taken from Constants7X keep whatever format they were defined with.
        /// </summary>
        public static XmlProperty Reason = XmlProperty.Generate("Reason", "", XmlNodeFormat.Attribute);

        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Adds the node that Bookmark selects from the converted element to the base children.
        /// Because Union compares XmlNode by reference, the same bookmark node is never listed
        /// twice.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                Bookmark[converted]
            });
        }
    }
    #endregion
}
