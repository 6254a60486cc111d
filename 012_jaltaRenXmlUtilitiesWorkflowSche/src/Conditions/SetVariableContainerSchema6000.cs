/*
 * Describes the 6.X SetVariableContainer element as a Name property with an empty default and a
 * Variables child element in ParentQualifiedElement format, with the type registered through Add
 * in the constructor.
 */
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;

using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("6.X")]
    [PFXmlName("SetVariableContainer", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony;Assembly=jaltaRen.Ivr.Workflow")]
    public class SetVariableContainerSchema6000 : PFXmlSchema
    {
        public SetVariableContainerSchema6000()
        {
            Add<SetVariableContainerSchema6000>();
        }

        /// <summary>
        /// Static initializers run before the first instance is constructed, so Name and Variables
        /// are already set when the constructor above calls Add.
        /// </summary>
        public static XmlProperty Name = XmlProperty.Generate("Name", string.Empty);
        public static XmlProperty Variables = XmlProperty.Generate("Variables", "", XmlNodeFormat.ParentQualifiedElement);
    }
}
