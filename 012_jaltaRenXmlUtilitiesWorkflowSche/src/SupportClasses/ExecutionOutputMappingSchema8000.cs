/*
 * Carries ExecutionOutputMapping to 8.X under the Elderix namespace with the prefix mrwae.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ExecutionOutputMapping", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwae", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ExecutionOutputMappingSchema8000 : ExecutionOutputMappingSchema7000
    {
        /// <summary>
        /// Unlike the 6.X and 7.X constructors, this one does not call Add. The base constructors
        /// have already made their Add and Update calls, and the Update calls here repeat the
        /// pass-through pairing of Mapping and Output, keyed to this type.
        /// </summary>
        public ExecutionOutputMappingSchema8000()
        {
            Update<ExecutionOutputMappingSchema8000>(Mapping, Mapping, Transformations.PassThroughValue);
            Update<ExecutionOutputMappingSchema8000>(Output, Output, Transformations.PassThroughValue);
        }
    }
}
