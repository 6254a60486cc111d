using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml.XPath;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses
{
    /// <summary>
    /// 8.X layout, which changes only the CLR namespace and prefix. Every field is carried over
    /// from 7.X unchanged, and UseDialPadCompare defaults to false when it is missing.
    /// </summary>
    [PFXmlVersion("8.X")]
	[PFXmlName("VariableColumnMapping", "clr-namespace:Elderix.Routing.Workflow.Common;assembly=jaltaRen.Routing.Workflow.Common")]	
	[PFXmlNamespace("mrwc", "clr-namespace:Elderix.Routing.Workflow.Common;assembly=jaltaRen.Routing.Workflow.Common")]
    public class VariableColumnMappingSchema8000 : VariableColumnMappingSchema7000
    {
        public VariableColumnMappingSchema8000() : base()
        {
            this.Add<VariableColumnMappingSchema8000>();
            Update<VariableColumnMappingSchema8000>(VariableName, VariableName, Transformations.PassThroughValue);
            Update<VariableColumnMappingSchema8000>(VariableRefId, VariableRefId, Transformations.PassThroughValue);
            Update<VariableColumnMappingSchema8000>(ColumnName, ColumnName, Transformations.PassThroughValue);
            Update<VariableColumnMappingSchema8000>(UseDialPadCompare, UseDialPadCompare, Transformations.PassThroughBool(false));
        }
    }
}
