/*
 * Maps ExecutionInputParameter from its 6.X form to the 7.X form under the prwae prefix. The
 * constructor runs after the 6.X constructor and adds this type. It then pairs each of the three
 * inherited properties with itself under the PassThroughValue transformation, so their names stay
 * the same across versions.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("ExecutionInputParameter", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ExecutionInputParameterSchema7000 : ExecutionInputParameterSchema6000
    {
        public ExecutionInputParameterSchema7000()
        {
            Add<ExecutionInputParameterSchema7000>();

            Update<ExecutionInputParameterSchema7000>(Parameter, Parameter, Transformations.PassThroughValue);
            Update<ExecutionInputParameterSchema7000>(Value, Value, Transformations.PassThroughValue);
            Update<ExecutionInputParameterSchema7000>(TestValue, TestValue, Transformations.PassThroughValue);
        }

        /// <summary>
        /// This override is empty, so no PreProcess logic from the base runs for this element.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }
    }
}
