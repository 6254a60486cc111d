/*
 * Maps SetVariableContainer to its 7.X namespace. Name passes through unchanged, while Variables
 * is rebuilt by Convert_Variables from the old node's content. ChildrenToProcess adds the
 * converted Variables element to the base children, and PreProcess is overridden with an empty
 * body, so no base preprocessing runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;

using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("7.X")]
    [PFXmlName("SetVariableContainer", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"")]
    [PFXmlNamespace("prwaia","clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SetVariableContainerSchema7000 : SetVariableContainerSchema6000
    {
        public SetVariableContainerSchema7000()
        {
            Add<SetVariableContainerSchema7000>();
            Update<SetVariableContainerSchema7000>(SetVariableContainerSchema6000.Name, SetVariableContainerSchema6000.Name, Transformations.PassThroughValue);
            // Variables uses the two-argument Update with the custom Convert_Variables function
            // instead of a source and target property with a pass-through.
            Update<SetVariableContainerSchema7000>(SetVariableContainerSchema6000.Variables, Convert_Variables);
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context)
                .Union(new List<XmlNode>()
                {
                    SetVariableContainerSchema6000.Variables[converted]
                });
        }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }

        // This is the function to actually convert Variables
        private static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_Variables = new Func<XmlNode, XmlNode, XmlConversionContext, object>((oldCondition, newCondition, context) =>
        {
            // Skips one wrapper level: for an old Variables element holding W, where W holds A and
            // B, it yields A and B. A Variables element with no children gives null.
            var oldVariables = SetVariableContainerSchema6000.Variables[oldCondition];
            if (oldVariables.HasChildNodes)
                return oldVariables.FirstChild.ChildNodes.OfType<XmlNode>();                
            return null;
        });
    }
}
