/*
 * Describes the 6.X XAML form of the listen activity: the ActivityListen element, its namespaces
 * and the properties it carries. The public static XmlProperty fields are the handles that the
 * derived schemas reuse, remove or map when converting to 7.X.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("ActivityListen", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlVersion("6.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class ListenActivitySchema6000 : PFXmlSchema
    {
        public ListenActivitySchema6000()
        {
            Add<ListenActivitySchema6000>();
        }

        /// <summary>
        /// These common 6.X fields are shared with other schemas through Constants6X. The 7.X
        /// listen schema drops the ones listed in RemovedIn7X.
        /// </summary>
        public static XmlProperty ID                =   Constants6X.Properties.ID;
        public static XmlProperty Name              =   Constants6X.Properties.Name;
        public static XmlProperty FriendlyName      =   Constants6X.Properties.FriendlyName;
        public static XmlProperty Description       =   Constants6X.Properties.Description;
        public static XmlProperty IsDirty           =   Constants6X.Properties.IsDirty;
        public static XmlProperty LastModifiedOn    =   Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn         =   Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy    =   Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy         =   Constants6X.Properties.CreatedBy;

        /// <summary>
        /// Default "10000". ListenActivitySchema7005 removes this property and maps its value onto
        /// SilenceDuration by dividing by 1000, so the default becomes 10.
        /// </summary>
        public static XmlProperty Timeout           =   XmlProperty.Generate("Timeout", "10000");
    }
}
