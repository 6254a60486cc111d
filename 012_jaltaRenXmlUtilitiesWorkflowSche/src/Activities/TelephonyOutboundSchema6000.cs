/*
 * Defines the 6.X TelephonyOutbound workflow schema, which the attributes mark as made obsolete by
 * RootActivitySchema7000. The constructor registers the type, and IsMatch defers entirely to the
 * base matcher. The static XmlProperty fields declare each property name with the default text
 * used for it. Those defaults are computed once when the class is initialized, so WorkflowID's
 * Guid and both timestamps stay the same for every use within a process.
 */
using System;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities
{
    /// <summary>
    /// Two namespace declarations have no prefix, while the others bind vcm and x.
    /// </summary>
    [PFXmlVersion("6.X"),
     PFXmlMadeObsoleteBy(typeof(RootActivitySchema7000)),
     PFXmlName("TelephonyOutbound", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony;Assembly=jaltaRen.Ivr.Workflow"),
     PFXmlNamespace("vcm", "clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow"),
     PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"),
     PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities"),
     PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    public class TelephonyOutboundSchema6000 : PFXmlSchema
    {
        public TelephonyOutboundSchema6000()
            : base()
        {
            this.Add<TelephonyOutboundSchema6000>();
        }
        public override bool IsMatch(XmlNode node)
        {
            return base.IsMatch(node);
        }

        /// <summary>
        /// Name alone is qualified with the XAML x namespace URI taken from Constants7X; the other
        /// properties are generated without a namespace argument.
        /// </summary>
        public static XmlProperty Name = XmlProperty.Generate("Name", Constants7X.Namespaces.x.NamespaceUri, string.Empty);
        public static XmlProperty SystemName = XmlProperty.Generate("SystemName", "TelephonyOutbound");
        public static XmlProperty Type = XmlProperty.Generate("Type", "Outbound");
        public static XmlProperty WorkflowName = XmlProperty.Generate("WorkflowName", string.Empty);
        public static XmlProperty Description = XmlProperty.Generate("Description", string.Empty);
        public static XmlProperty WorkflowID = XmlProperty.Generate("WorkflowID", Guid.NewGuid().ToString());
        public static XmlProperty LastModifiedOn = XmlProperty.Generate("LastModifiedOn", DateTime.Now.ToString());
        public static XmlProperty CreatedOn = XmlProperty.Generate("CreatedOn", DateTime.Now.ToString());
        public static XmlProperty LastModifiedBy = XmlProperty.Generate("LastModifiedBy", string.Empty);
        public static XmlProperty CreatedBy = XmlProperty.Generate("CreatedBy", string.Empty);
        /// <summary>
        /// Boolean defaults come from bool.ToString, so they read "True" or "False" with a capital
        /// letter; for example, Enabled defaults to "False".
        /// </summary>
        public static XmlProperty Enabled = XmlProperty.Generate("Enabled", false.ToString());
        public static XmlProperty EnableValidationRule = XmlProperty.Generate("EnableValidationRule", true.ToString());
        public static XmlProperty Publish = XmlProperty.Generate("Publish", false.ToString());
        /// <summary>
        /// ThrottleOutBoundPortDelay and ContinuouslyExecute appear only in this outbound schema,
        /// not in the subroutine schema.
        /// </summary>
        public static XmlProperty ThrottleOutBoundPortDelay = XmlProperty.Generate("ThrottleOutBoundPortDelay", "10");
        public static XmlProperty ContinuouslyExecute = XmlProperty.Generate("ContinuouslyExecute", true.ToString());
    }
}
