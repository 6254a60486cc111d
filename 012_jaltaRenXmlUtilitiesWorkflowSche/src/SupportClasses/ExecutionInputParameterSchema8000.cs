/*
 * Maps the ExecutionInputParameter element to the 8.X namespace under the mrwae prefix. It carries
 * its three inherited settings, Parameter, Value and TestValue, across unchanged.
 */
using System.Xml;
using System.Xml.XPath;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{    
    [PFXmlVersion("8.X")]
    [PFXmlName("ExecutionInputParameter", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]	
	[PFXmlNamespace("mrwae", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ExecutionInputParameterSchema8000 : ExecutionInputParameterSchema7000
    {
        /// <summary>
        /// The implicit base() runs the 7.X constructor chain before these pairings. Each pairing
        /// matches a property with itself, so the value keeps its name at 8.X.
        /// </summary>
        public ExecutionInputParameterSchema8000()
        {
            Update<ExecutionInputParameterSchema8000>(Parameter, Parameter, Transformations.PassThroughValue);           
            Update<ExecutionInputParameterSchema8000>(Value, Value, Transformations.PassThroughValue);            
            Update<ExecutionInputParameterSchema8000>(TestValue, TestValue, Transformations.PassThroughValue);
        }
    }
}
