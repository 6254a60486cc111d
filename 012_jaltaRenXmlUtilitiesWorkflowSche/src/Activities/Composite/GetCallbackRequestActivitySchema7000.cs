/*
 * Declares the 7.X GetCallbackRequestActivity in the static-branch namespace, with success,
 * failure and timeout branches. Every property, including ID and the audit fields, comes from
 * Constants7X. ChildrenToProcess adds the bookmark and the three branch nodes to the base
 * children. GetCallbackRequestActivitySchema8000 maps these fields onto the 8.X form.
 */
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow;
using System.Xml;
using Attr = jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// Two prefixed CLR namespaces are declared: prwais for the activity's own namespace and prwab
    /// for the Base namespace.
    /// </summary>
    [Attr.PFXmlVersion("7.X")]
    [Attr.PFXmlName("GetCallbackRequestActivity",
                    "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attr.PFXmlNamespace("x",
                         "http://schemas.microsoft.com/winfx/2006/xaml")]
    [Attr.PFXmlNamespace("prwais",
                         "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attr.PFXmlNamespace("prwab",
                         "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class GetCallbackRequestActivitySchema7000 : PFXmlSchema
    {
        public GetCallbackRequestActivitySchema7000()
        {
            this.Add<GetCallbackRequestActivitySchema7000>();
        }

        /// <summary>
        /// Constants7X supplies ID and the audit fields here, whereas FromActivitySchema7000 and
        /// HoldStateActivitySchema7000 take those from Constants6X.
        /// </summary>
        public static XmlProperty ID = Constants7X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty LastModifiedOn = Constants7X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants7X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants7X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants7X.Properties.CreatedBy;
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
        /// <summary>
        /// TimeoutBranch appears only in this schema family among the ones shown.
        /// </summary>
        public static XmlProperty TimeoutBranch = Constants7X.Properties.TimeoutBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// All three outcome branches are added to the children walked after conversion, even
        /// though the 8.X subclass has no Update for TimeoutBranch.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { 
                Bookmark[converted], 
                SuccessBranch[converted],
                FailureBranch[converted],
                TimeoutBranch[converted]
            });
        }
    }
}
