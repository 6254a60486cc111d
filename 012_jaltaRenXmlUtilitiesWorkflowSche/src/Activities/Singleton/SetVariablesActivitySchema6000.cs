/*
 * Lists the 6.X properties of the set-variables activity: the common identity and audit entries
 * from Constants6X and a Variables property. The constructor calls Add for this type.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivitySetVariable", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class SetVariablesActivitySchema6000 : PFXmlSchema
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
        /// Variables is the only property here given an XmlNodeFormat, ParentQualifiedElement; the
        /// 7.X and 8.X schemas map it with PassThroughNode instead of PassThroughValue.
        /// </summary>
        public static XmlProperty Variables = XmlProperty.Generate("Variables", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public SetVariablesActivitySchema6000()
            : base()
        {
            this.Add<SetVariablesActivitySchema6000>();
        }
    }
}
