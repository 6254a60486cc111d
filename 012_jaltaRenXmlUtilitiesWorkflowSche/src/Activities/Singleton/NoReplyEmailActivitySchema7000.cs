/*
 * Defines the 7.X no-reply email activity schema directly on PFXmlSchema, with no Update mappings
 * from an earlier version. Its static fields are set by field initializers. ID and the created and
 * modified fields come from Constants6X.Properties. The name, bookmark, media and annotation
 * fields come from Constants7X.Properties, and Timeout is generated here. The constructor passes
 * the type to Add, and ChildrenToProcess appends the bookmark node to the base children.
 */
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("NoReplyEmailActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class NoReplyEmailActivitySchema7000
        : PFXmlSchema
    {
        public NoReplyEmailActivitySchema7000()
        {
            this.Add<NoReplyEmailActivitySchema7000>();
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // The bookmark node is placed after the base children, and Union leaves it out if it
            // is already present.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted] });
        }

        #region Properties

        /// <summary>
        /// ID is the shared 6.X definition, reused unchanged in this 7.X schema.
        /// </summary>
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        /// <summary>
        /// Timeout defaults to the text "3000" and is set here rather than taken from a constants
        /// class.
        /// </summary>
        public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000"); 
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        #endregion
    }
}
