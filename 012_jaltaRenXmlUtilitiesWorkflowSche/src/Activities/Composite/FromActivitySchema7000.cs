/*
 * Declares the 7.X FromActivity element in the dynamic-branch namespace. It takes ID and the audit
 * fields from Constants6X and the names, bookmark, timeout and branch properties from Constants7X.
 * It derives directly from PFXmlSchema and registers no Update mappings of its own.
 * FromActivitySchema8000 builds its 8.X mappings on these fields.
 */
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow;
using System.Xml;
using Attr = jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [Attr.PFXmlVersion("7.X")]
    [Attr.PFXmlName("FromActivity",
                    "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attr.PFXmlNamespace("x",
                         "http://schemas.microsoft.com/winfx/2006/xaml")]
    [Attr.PFXmlNamespace("prwaid",
                         "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class FromActivitySchema7000 : PFXmlSchema
    {
        public FromActivitySchema7000()
        {
            Add<FromActivitySchema7000>();
        }

        /// <summary>
        /// ID is a Constants6X object here, the same one DnisActivitySchema6000 exposes.
        /// </summary>
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        /// <summary>
        /// ChildBranches can hold many branch nodes, while NoMatchBranch is the single fallback
        /// container; both are walked by ChildrenToProcess.
        /// </summary>
        public static XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;
        public static XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Adds the bookmark and both branch containers to the base children so they are processed
        /// too. Union drops any node the base already returned.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { 
                Bookmark[converted], 
                ChildBranches[converted],
                NoMatchBranch[converted]
            });
        }
    }
}
