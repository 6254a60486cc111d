/*
 * Declares the ConditionModeOfOperation element for 7.X and 8.X. Neither version adds properties
 * or update rules, and each constructor only registers its schema with Add. The two versions
 * differ just in the element namespace and prefix set in their attributes.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Condtions
{
    /// <summary>
    /// Places the same element under a different CLR namespace and prefix from 7.X, and keeps the
    /// same x and sys prefixes.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("ConditionModeOfOperation", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaidc", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    public class ConditionModeOfOperationSchema8000 : ConditionModeOfOperationSchema7000
    {
        public ConditionModeOfOperationSchema8000() : base()
        {
            this.Add<ConditionModeOfOperationSchema8000>();
        }
    }

    [PFXmlVersion("7.X")]
    [PFXmlName("ConditionModeOfOperation", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwaidc", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    public class ConditionModeOfOperationSchema7000 : PFXmlSchema
    {
        public ConditionModeOfOperationSchema7000() : base()
        {
            this.Add<ConditionModeOfOperationSchema7000>();
        }
    }
}
