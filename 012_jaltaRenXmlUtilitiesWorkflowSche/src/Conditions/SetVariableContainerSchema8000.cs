/*
 * Moves SetVariableContainer to its 8.X namespace. Variables is registered for this type with
 * PassThroughNodes instead of the 7.X Convert_Variables function, and Name still passes through.
 * The 6.X and 7.X constructors run before this one, and the 7.X ChildrenToProcess and empty
 * PreProcess are inherited unchanged.
 */
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;

using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("8.X")]
    [PFXmlName("SetVariableContainer", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"")]
    [PFXmlNamespace("prwaia","clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SetVariableContainerSchema8000 : SetVariableContainerSchema7000
    {
        public SetVariableContainerSchema8000()
        {
            Update<SetVariableContainerSchema8000>(SetVariableContainerSchema6000.Name, SetVariableContainerSchema6000.Name, Transformations.PassThroughValue);
            Update<SetVariableContainerSchema8000>(SetVariableContainerSchema6000.Variables, SetVariableContainerSchema6000.Variables, Transformations.PassThroughNodes);
        }
    }
}
