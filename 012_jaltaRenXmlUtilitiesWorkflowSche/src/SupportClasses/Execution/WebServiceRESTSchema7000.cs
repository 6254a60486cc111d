/*
 * Names the 7.X WebServiceREST element and its Execution namespace prefix through attributes only;
 * the class declares no properties, and its constructor adds nothing to the base constructor it
 * calls.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses.Execution
{
    [PFXmlVersion("7.X")]
    [PFXmlName("WebServiceREST", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae1", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WebServiceRESTSchema7000 : PFXmlSchema
    {
        public WebServiceRESTSchema7000()
            : base()
        {
        }
    }
}
