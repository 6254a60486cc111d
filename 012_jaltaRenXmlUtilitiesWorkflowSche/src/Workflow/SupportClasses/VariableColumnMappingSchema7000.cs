using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml.XPath;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses
{
    [PFXmlVersion("7.X")]
	[PFXmlName("VariableColumnMapping", "clr-namespace:jaltaRen.Routing.Workflow.Common;assembly=jaltaRen.Routing.Workflow.Common")]	
	[PFXmlNamespace("prwc", "clr-namespace:jaltaRen.Routing.Workflow.Common;assembly=jaltaRen.Routing.Workflow.Common")]
    public class VariableColumnMappingSchema7000 : VariableColumnMappingSchema6010
    {
        public VariableColumnMappingSchema7000() : base()
        {
            this.Add<VariableColumnMappingSchema7000>();
            Update<VariableColumnMappingSchema7000>(VariableName, VariableName, Transformations.PassThroughValue);
            Update<VariableColumnMappingSchema7000>(VariableRefId, VariableRefId, Transformations.PassThroughValue);
            Update<VariableColumnMappingSchema7000>(ColumnName, ColumnName, Transformations.PassThroughValue);
            Update<VariableColumnMappingSchema7000>(UseDialPadCompare, UseDialPadCompare, Transformations.PassThroughBool(false));
        }

        /// <summary>
        /// Empty body with no base call, so the base pre-processing is skipped here and in the 8.X
        /// subclass, which does not override it.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            return;
        }

    }
}
