/*
 * Defines the 7.X say activity schema directly on PFXmlSchema, with no Update mappings from an
 * earlier version. It has the same fields as the no-reply email schema plus Message. ID and the
 * created and modified fields come from Constants6X.Properties, and the name, bookmark, media and
 * annotation fields from Constants7X.Properties. Timeout and Message are generated locally. The
 * constructor passes the type to Add, and ChildrenToProcess appends the bookmark node.
 */
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("SayActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SayActivitySchema7000
        : PFXmlSchema
    {
        public SayActivitySchema7000()
        {
            this.Add<SayActivitySchema7000>();
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Base children come first, then the node Bookmark reads from the converted element;
            // Union drops that node if it is already there.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted] });
        }

        #region Properties

        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        /// <summary>
        /// This is the same "3000" text default as the no-reply email schema, generated here
        /// instead of coming from Constants7X.Properties.
        /// </summary>
        public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000");
        public static XmlProperty Message = XmlProperty.Generate("Message", "");
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        #endregion
    }
}
