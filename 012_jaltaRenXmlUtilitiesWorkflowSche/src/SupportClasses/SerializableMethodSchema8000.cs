/*
 * Carries SerializableMethod to 8.X in the ExecuteProcessChildren namespace with the prefix
 * mrwaee. The constructor adds no type entry and repeats the six pairings for the 8.X type, with
 * one change: Parameters now uses PassThroughNode instead of the 7.X Convert_Parameters
 * unwrapping.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;
using Schema = jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("8.X")]
    [PFXmlName("SerializableMethod", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaee", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SerializableMethodSchema8000 : SerializableMethodSchema7000
    {
        /// <summary>
        /// This runs after the 6.X and 7.X constructors, so their Add and Update calls are already
        /// made. There is no PreProcess override here, so the 7.X one still applies: it drops an
        /// empty xName and copies Name from the original.
        /// </summary>
        public SerializableMethodSchema8000()
        {
            Update<SerializableMethodSchema8000>(Schema.SerializableMethodSchema6000.xName, Schema.SerializableMethodSchema6000.xName, Transformations.PassThroughValue);
            Update<SerializableMethodSchema8000>(Schema.SerializableMethodSchema6000.Name, Schema.SerializableMethodSchema6000.Name, Transformations.PassThroughValue);
            Update<SerializableMethodSchema8000>(Schema.SerializableMethodSchema6000.ParentType, Schema.SerializableMethodSchema6000.ParentType, Transformations.PassThroughValue);
            Update<SerializableMethodSchema8000>(Schema.SerializableMethodSchema6000.ParentTypeFull, Schema.SerializableMethodSchema6000.ParentTypeFull, Transformations.PassThroughValue);
            Update<SerializableMethodSchema8000>(Schema.SerializableMethodSchema6000.Signature, Schema.SerializableMethodSchema6000.Signature, Transformations.PassThroughValue);
            Update<SerializableMethodSchema8000>(Schema.SerializableMethodSchema6000.Parameters, Schema.SerializableMethodSchema6000.Parameters, Transformations.PassThroughNode);
        }
    }
}
