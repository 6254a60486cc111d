/*
 * Describes, for the 6.X XML format, the ActivityDecisionRedirect element shown in the example
 * below. Its element name and namespaces come from the class attributes. Its attribute properties
 * are public static XmlProperty fields taken from the shared Constants6X.Properties set. The
 * constructor passes the class's own type to the base Add method. There is no ChildrenToProcess
 * override, so only the base selection of child nodes applies.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <example>
    ///    <jaltaRen.Framework.Common:ActivityDecisionRedirect x:Name="__ReferenceID0" ID="1outboundcallstatus" Name="OutboundCallStatus" FriendlyName="Outbound Call Status" Description="" IsDirty="False" LastModifiedOn="2018-05-15 05:21:00Z" CreatedOn="2018-05-15 05:21:00Z" LastModifiedBy="System" CreatedBy="System" WorkflowId="ce087102-4c3a-405d-9b45-0790532eadd6" AnnotationText="Redirects to selected Outbound Call Schedule">
    /// </example>
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityDecisionRedirect", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", XamlValues.Namespaces.XamlNamespace)]
    [PFXmlNamespace("sys", XamlValues.Namespaces.SystemNamespace)]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class RedirectActivitySchema6000 : PFXmlSchema
    {
        /// <summary>
        /// No Update or Remove call follows Add, so this 6.X schema maps nothing from an earlier
        /// format.
        /// </summary>
        public RedirectActivitySchema6000()
        {
            Add<RedirectActivitySchema6000>();
        }

        /// <summary>
        /// Identity and audit attributes all come from Constants6X.Properties and match the ID,
        /// Name, FriendlyName, Description, IsDirty and created/modified attributes in the example.
        /// </summary>
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty Name = Constants6X.Properties.Name;
        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
        public static XmlProperty Description = Constants6X.Properties.Description;
        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;

        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
    }
}
