/*
 * Describes the 6.X SerializableMethod element and its six property descriptors, which the 7.X and
 * 8.X schemas reference by full name. xName reuses the shared Constants6X name property and is
 * separate from the plain Name property declared here.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using Schema = jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("SerializableMethod", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class SerializableMethodSchema6000 : PFXmlSchema
    {
        public SerializableMethodSchema6000()
        {
            Add<SerializableMethodSchema6000>();
        }

        public static XmlProperty xName = Constants6X.Properties.Name;
        public static XmlProperty Signature = XmlProperty.Generate("Signature");
        public static XmlProperty ParentTypeFull = XmlProperty.Generate("ParentTypeFull");
        public static XmlProperty ParentType = XmlProperty.Generate("ParentType");
        public static XmlProperty Name = XmlProperty.Generate("Name");
        /// <summary>
        /// Only Parameters uses ParentQualifiedElement; the other descriptors use the one-argument
        /// form of Generate.
        /// </summary>
        public static XmlProperty Parameters = XmlProperty.Generate("Parameters", string.Empty, XmlNodeFormat.ParentQualifiedElement);
    }
}
