/*
 * Describes the 7.X join activity as a flat set of static XmlProperty fields built from the shared
 * 6.X and 7.X constants, plus a Timeout generated here. It derives directly from PFXmlSchema and
 * declares no Update mappings, so its constructor only registers its fields. The 8.X join schema
 * inherits these fields and maps each one onto itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Collections;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("JoinActivity",
    "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", 
        "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais",
        "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", 
        "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class JoinActivitySchema7000
        : PFXmlSchema
    {
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        /// <summary>
        /// Timeout is stored as text and defaults to "3000".
        /// </summary>
        public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000");
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public JoinActivitySchema7000() 
        {
            Add<JoinActivitySchema7000>();
        }

        /// <summary>
        /// Adds the converted element's Bookmark node to the base children. Union keeps it listed
        /// once if the base already returns it.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                Bookmark[converted]
            });
        }
    }
}
