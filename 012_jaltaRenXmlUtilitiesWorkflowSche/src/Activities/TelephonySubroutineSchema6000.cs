/*
 * Defines the 6.X TelephonySubroutine workflow schema, also marked obsolete by
 * RootActivitySchema7000 and laid out like the outbound schema. The constructor registers the
 * type, IsMatch only calls the base, and static fields give each property a default. Its thirteen
 * properties share their names with the outbound schema's first thirteen but leave out
 * ThrottleOutBoundPortDelay and ContinuouslyExecute.
 */
using System;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities
{
    [PFXmlVersion("6.X"),
     PFXmlMadeObsoleteBy(typeof(RootActivitySchema7000)),
     PFXmlName("TelephonySubroutine", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony;Assembly=jaltaRen.Ivr.Workflow"),
     PFXmlNamespace("vcm", "clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow"),
     PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"),
     PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities"),
     PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    public class TelephonySubroutineSchema6000 : PFXmlSchema
    {
        public TelephonySubroutineSchema6000()
            : base()
        {
            this.Add<TelephonySubroutineSchema6000>();
        }
        public override bool IsMatch(XmlNode node)
        {
            return base.IsMatch(node);
        }

        public static XmlProperty Name = XmlProperty.Generate("Name", Constants7X.Namespaces.x.NamespaceUri, string.Empty);
        /// <summary>
        /// SystemName defaults to "TelephonyCallflow" rather than to the element name, and Type
        /// defaults to "Voice".
        /// </summary>
        public static XmlProperty SystemName = XmlProperty.Generate("SystemName", "TelephonyCallflow");
        public static XmlProperty Type = XmlProperty.Generate("Type", "Voice");
        public static XmlProperty WorkflowName = XmlProperty.Generate("WorkflowName", string.Empty);
        public static XmlProperty Description = XmlProperty.Generate("Description", string.Empty);
        /// <summary>
        /// Guid.NewGuid and DateTime.Now run once in the static initializer, so these defaults are
        /// fixed for the lifetime of the type, not per instance.
        /// </summary>
        public static XmlProperty WorkflowID = XmlProperty.Generate("WorkflowID", Guid.NewGuid().ToString());
        public static XmlProperty LastModifiedOn = XmlProperty.Generate("LastModifiedOn", DateTime.Now.ToString());
        public static XmlProperty CreatedOn = XmlProperty.Generate("CreatedOn", DateTime.Now.ToString());
        public static XmlProperty LastModifiedBy = XmlProperty.Generate("LastModifiedBy", string.Empty);
        public static XmlProperty CreatedBy = XmlProperty.Generate("CreatedBy", string.Empty);
        /// <summary>
        /// Enabled and Publish default to "False" and EnableValidationRule to "True", as text
        /// produced by bool.ToString.
        /// </summary>
        public static XmlProperty Enabled = XmlProperty.Generate("Enabled", false.ToString());
        public static XmlProperty EnableValidationRule = XmlProperty.Generate("EnableValidationRule", true.ToString());
        public static XmlProperty Publish = XmlProperty.Generate("Publish", false.ToString());
    }
}
