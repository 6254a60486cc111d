/*
 * Describes the 6.X form of the hunt group activity element. The attributes give its version, its
 * element name and its namespace prefixes, and the static XmlProperty fields name the properties
 * it carries. The constructor passes the class itself to Add. The 7.X and 8.X hunt group schemas
 * derive from it and refer to these fields by their 6X names.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityDecisionHuntGroup", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class HuntGroupActivitySchema6000 : PFXmlSchema
    {
        /// <summary>
        /// Each field is read from Constants6X.Properties rather than built here, so derived
        /// schemas and other activity schemas name the same property through the constant.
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

        public HuntGroupActivitySchema6000()
        {
            Add<HuntGroupActivitySchema6000>();
        }
    }
}
