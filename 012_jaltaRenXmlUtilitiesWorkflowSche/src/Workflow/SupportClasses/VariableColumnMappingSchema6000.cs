using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses
{
    [PFXmlVersion("6.0.0.0-6.0.1.0")]
	[PFXmlName("VariableColumnMapping", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]	
	[PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class VariableColumnMappingSchema6000 : PFXmlSchema
    {		
        public VariableColumnMappingSchema6000() : base()
        {
            this.Add<VariableColumnMappingSchema6000>();
        }

        public static XmlProperty VariableName = XmlProperty.Generate("VariableName", string.Empty);

        public static XmlProperty VariableRefId = XmlProperty.Generate("VariableRefId", System.Guid.Empty.ToString());

        public static XmlProperty ColumnName = XmlProperty.Generate("ColumnName", string.Empty);

        /// <summary>
        /// bool.FalseString is the text False.
        /// </summary>
        public static XmlProperty UseDialPadCompare = XmlProperty.Generate("UseDialPadCompare", bool.FalseString);
    }
}
