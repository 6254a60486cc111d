/*
 * Defines the 7.X overflow activity schema directly on PFXmlSchema, without Update mappings from
 * an earlier version. Unlike the no-reply email and say schemas, it declares no prwab namespace.
 * It also takes every property, including ID and the created and modified fields, from
 * Constants7X.Properties. The constructor passes the type to Add, and ChildrenToProcess appends
 * the bookmark node.
 */
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("OverflowActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class OverflowActivitySchema7000
        : PFXmlSchema
    {
        public OverflowActivitySchema7000()
        {
            this.Add<OverflowActivitySchema7000>();
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // The bookmark node follows the base children, and Union leaves it out if the base
            // already returned it.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted] });
        }

        #region Properties

        public static XmlProperty ID = Constants7X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        /// <summary>
        /// Timeout here is the shared 7.X definition, not a locally generated default as in the say
        /// and no-reply email schemas.
        /// </summary>
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty LastModifiedOn = Constants7X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants7X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants7X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants7X.Properties.CreatedBy;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        #endregion
    }
}
