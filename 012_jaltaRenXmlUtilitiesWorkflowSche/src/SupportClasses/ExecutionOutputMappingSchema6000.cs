/*
 * Describes the 6.X ExecutionOutputMapping element: its version, name and default namespace
 * attributes, plus the Mapping and Output property descriptors that later versions reuse.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ExecutionOutputMapping", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class ExecutionOutputMappingSchema6000 : PFXmlSchema
    {
        public ExecutionOutputMappingSchema6000()
        {
            // Passes this concrete type to the base Add, before any subclass constructor body
            // runs.
            Add<ExecutionOutputMappingSchema6000>();
        }

        public static XmlProperty Mapping = XmlProperty.Generate("Mapping");
        public static XmlProperty Output = XmlProperty.Generate("Output");
    }
}
