/*
 * Names the 8.X counterpart, spelled WebServiceRest, in the ExecuteProcessChildren namespace;
 * everything else is inherited, and the empty constructor still runs the 7.X constructor
 * implicitly.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses.Execution
{
    [PFXmlVersion("8.X")]
    [PFXmlName("WebServiceRest", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaee", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WebServiceRESTSchema8000 : WebServiceRESTSchema7000
    {
        public WebServiceRESTSchema8000()
        {
        }
    }
}
