using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses
{
    [PFXmlVersion("6.0.1.0-6.X")]
	[PFXmlName("VariableColumnMapping", "clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow")]	
	[PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow")]
    public class VariableColumnMappingSchema6010 : VariableColumnMappingSchema6000
    {
        public VariableColumnMappingSchema6010() : base()
        {
            this.Add<VariableColumnMappingSchema6010>();
            Update<VariableColumnMappingSchema6010>(VariableName, VariableName, Transformations.PassThroughValue);
            Update<VariableColumnMappingSchema6010>(VariableRefId, VariableRefId, Transformations.PassThroughValue);
            Update<VariableColumnMappingSchema6010>(ColumnName, ColumnName, Transformations.PassThroughValue);
            Update<VariableColumnMappingSchema6010>(UseDialPadCompare, UseDialPadCompare, Transformations.PassThroughBool(false));
        }
    }
}
