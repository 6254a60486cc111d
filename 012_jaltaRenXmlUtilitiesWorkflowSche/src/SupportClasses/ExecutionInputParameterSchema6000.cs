/*
 * Describes the 6.X form of the ExecutionInputParameter element through its attributes and three
 * static property descriptors, which the 7.X subclass maps onto themselves.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ExecutionInputParameter", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class ExecutionInputParameterSchema6000 : PFXmlSchema
    {
        public ExecutionInputParameterSchema6000()
        {
            // Passes this concrete type to the base Add. A subclass's own Add runs only after
            // this, because C# runs base constructors first.
            Add<ExecutionInputParameterSchema6000>();
        }

        public static XmlProperty Parameter = XmlProperty.Generate("Parameter");
        public static XmlProperty Value = XmlProperty.Generate("Value");
        public static XmlProperty TestValue = XmlProperty.Generate("TestValue");
    }
}
