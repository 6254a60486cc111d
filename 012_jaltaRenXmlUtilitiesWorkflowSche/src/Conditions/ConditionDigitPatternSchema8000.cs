/*
 * Maps the 7.X ConditionDigitPattern to the 8.X namespace, where only the element namespace and
 * its prefix change. ConditionName passes through as a value and Patterns as its nodes.
 * ChildrenToProcess and the empty PreProcess come unchanged from ConditionDigitPatternSchema7000.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ConditionDigitPattern", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaidc", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    public class ConditionDigitPatternSchema8000 : ConditionDigitPatternSchema7000
    {
        public ConditionDigitPatternSchema8000()
        {
            Add<ConditionDigitPatternSchema8000>();

            Update<ConditionDigitPatternSchema8000>(ConditionDigitPatternSchema6000.ConditionName, ConditionDigitPatternSchema6000.ConditionName, Transformations.PassThroughValue);

            // No unwrapping is applied at this step: the 7.X Patterns content is already the flat
            // node list that Convert_Patterns produced.
            Update<ConditionDigitPatternSchema8000>(ConditionDigitPatternSchema6000.Patterns, ConditionDigitPatternSchema6000.Patterns, Transformations.PassThroughNodes);
        }
    }
}
