/*
 * Converts a 6.X ConditionDigitPattern into the 7.X form in the routing namespace. The constructor
 * maps ConditionName by value and rebuilds Patterns through Convert_Patterns, which drops the 6.X
 * wrapper level and keeps only the nodes inside it. ChildrenToProcess adds each element under the
 * converted Patterns to the nodes still to process, so the individual patterns are converted as
 * well.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("7.X")]
    [PFXmlName("ConditionDigitPattern", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwaidc", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sys", "clr-namespace:System;assembly=mscorlib")]
    public class ConditionDigitPatternSchema7000 : ConditionDigitPatternSchema6000
    {
        public ConditionDigitPatternSchema7000()
        {
            Add<ConditionDigitPatternSchema7000>();

            Update<ConditionDigitPatternSchema7000>(ConditionDigitPatternSchema6000.ConditionName, ConditionDigitPatternSchema6000.ConditionName, Transformations.PassThroughValue);

            Update<ConditionDigitPatternSchema7000>(ConditionDigitPatternSchema6000.Patterns, Convert_Patterns);
        }

        public static XmlProperty ValueToCompareAgainst = XmlProperty.Generate("ValueToCompareAgainst", XamlConstants.Null);

        public static XmlProperty VariableToCompareAgainst = XmlProperty.Generate("VariableToCompareAgainst", XamlConstants.Null);

        /// <summary>
        /// Overridden with an empty body, so nothing runs here before the properties are mapped.
        /// ConditionDigitPatternSchema8000 inherits this behaviour.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union drops duplicates, so a pattern element that the base list already returned is
            // not queued twice.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>(Patterns[converted].ChildNodes.OfType<XmlElement>()));
        }

        static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_Patterns = new Func<XmlNode, XmlNode, XmlConversionContext, object>((oldCondition, newCondition, context) =>
        {
            var patterns = Patterns[oldCondition];

            // Example: a Patterns element holding one list with two pattern children returns those
            // two children. A Patterns element with no children returns null.
            if (patterns.HasChildNodes)
            {
                return patterns.FirstChild.ChildNodes.OfType<XmlNode>();
            }

            return null;
        });

    }
}
