/*
 * Declares the properties of a 6.X ActivityDecisionVariableCompare node, taken from the shared 6.X
 * constants, and calls Add for this class in its constructor; the 7.X variable compare schema
 * derives from it and reads these properties as its sources.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityDecisionVariableCompare", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("vcm", "clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class VariableCompareActivitySchema6000 : PFXmlSchema
    {
        public VariableCompareActivitySchema6000()
            : base()
        {
            // Static property fields are set before any instance constructor runs, so they already
            // hold their values when Add is called, even though they are declared below.
            this.Add<VariableCompareActivitySchema6000>();
        }

        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty Name = Constants6X.Properties.Name;
        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
        public static XmlProperty Description = Constants6X.Properties.Description;
        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty HasWarnings = Constants6X.Properties.HasWarnings;
        public static XmlProperty HasErrors = Constants6X.Properties.HasErrors;
        public static XmlProperty Warnings = Constants6X.Properties.Warnings;
        public static XmlProperty Errors = Constants6X.Properties.Errors;
    }
}
