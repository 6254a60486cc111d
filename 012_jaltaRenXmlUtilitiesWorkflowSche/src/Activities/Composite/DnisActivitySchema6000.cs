/*
 * Describes the 6.X form of the ActivityDecisionDnis element. The attributes give its version, its
 * element name and the XML namespace prefixes it uses. The static XmlProperty fields name the
 * properties the element carries, each taken from the shared Constants6X set.
 * DnisActivitySchema7000 inherits these fields and uses them as the 6.X side of its mappings.
 */
using jaltaRen.Xml.Utilities.Workflow;
using System.Xml;
using Attr = jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// The last PFXmlNamespace takes only a URI, with no prefix, and repeats the CLR namespace
    /// given to PFXmlName.
    /// </summary>
    [Attr.PFXmlVersion("6.X")]
    [Attr.PFXmlName("ActivityDecisionDnis",
                "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [Attr.PFXmlNamespace("x",
                         "http://schemas.microsoft.com/winfx/2006/xaml")]
    [Attr.PFXmlNamespace("sys",
                         "clr-namespace:System;assembly=mscorlib")]
    [Attr.PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class DnisActivitySchema6000 : PFXmlSchema
    {
        public DnisActivitySchema6000()
        {
            // Add is given this class as its type argument, so it works with the static fields
            // declared below.
            Add<DnisActivitySchema6000>();
        }

        /// <summary>
        /// These are shared Constants6X instances, so they are the same objects other schemas
        /// reference. DnisActivitySchema7000 tests them against Constants7X.Properties.RemovedIn7X
        /// with Contains.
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
