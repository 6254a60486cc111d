/*
 * Carries ExecuteProcessPowerShell to 8.X under the Elderix namespace with the prefix mrwae1. The
 * persisted collections switch from Convert_Array to a shared 8.X transformation. PreProcess turns
 * a Target that was written as an attribute in the original back into an attribute on the
 * converted node.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ExecuteProcessPowerShell", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwae1", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class PowerShellProcessSchema8000 : PowerShellProcessSchema7000
    {
        public PowerShellProcessSchema8000()
        {
            // There is no Add call here. The 6.X and 7.X constructors have already run, and these
            // Update calls are keyed to the 8.X type.
            Update<PowerShellProcessSchema8000>(Separator, Separator, Transformations.PassThroughValue);
            Update<PowerShellProcessSchema8000>(Target, Target, Transformations.PassThroughNode);
            Update<PowerShellProcessSchema8000>(OutputMappings_Persisted, OutputMappings_Persisted, Constants8X.Transformations.ExecuteProcessPersisitedMapParam);
            Update<PowerShellProcessSchema8000>(InputParameters_Persisted, InputParameters_Persisted, Constants8X.Transformations.ExecuteProcessPersisitedMapParam);
        }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            base.PreProcess(converted, original, context);


            // The attribute is matched by local name only, so a Target attribute with any prefix
            // triggers this branch.
            if(original.Attributes.OfType<XmlAttribute>().Any(att => att.LocalName == "Target"))
            {
                // The element form is removed before the attribute is set, so Target ends up only
                // as an attribute, copied from the original.
                converted.RemoveChild(Target[converted]);
                (converted as XmlElement).SetAttribute("Target", (original as XmlElement).GetAttribute("Target"));
            }
        }
    }
}
