/*
 * Describes the 6.X press-DTMF activity element: the shared 6.X properties from Constants6X plus
 * DTMFToPress. PressDTMFActivitySchema7000 carries the DTMFToPress value into its DTMF property.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("6.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlName("ActivityPressDTMF", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class PressDTMFActivitySchema6000 : PFXmlSchema
    {
        public static XmlProperty ID = Constants6X.Properties.ID;

        public static XmlProperty Name = Constants6X.Properties.Name;

        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;

        public static XmlProperty Description = Constants6X.Properties.Description;

        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;

        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;

        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;

        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;

        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

        /// <summary>
        /// The default is the literal string "123", the same default as the 7.X DTMF property.
        /// </summary>
        public static XmlProperty DTMFToPress = XmlProperty.Generate("DTMFToPress", "123");

        public PressDTMFActivitySchema6000()
        {
            // Only Add is called, because the class derives directly from PFXmlSchema and inherits
            // no properties to remove or map.
            Add<PressDTMFActivitySchema6000>();
        }
    }
}
