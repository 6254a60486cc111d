/*
 * Maps ExecutionOutputMapping from 6.X to 7.X and moves it into the prwae namespace. Both
 * inherited properties are paired with themselves through PassThroughValue, so they keep their
 * names between versions.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("ExecutionOutputMapping", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ExecutionOutputMappingSchema7000 : ExecutionOutputMappingSchema6000
    {
        public ExecutionOutputMappingSchema7000()
        {
            Add<ExecutionOutputMappingSchema7000>();

            Update<ExecutionOutputMappingSchema7000>(Mapping, Mapping, Transformations.PassThroughValue);
            Update<ExecutionOutputMappingSchema7000>(Output, Output, Transformations.PassThroughValue);
        }

        /// <summary>
        /// This override is empty, so no PreProcess logic from the base runs for this type.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }
    }
}
