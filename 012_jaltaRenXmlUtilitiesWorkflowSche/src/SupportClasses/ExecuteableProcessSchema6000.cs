/*
 * Describes the 6.X ExecuteProcessExecutable element in the Ivr activities namespace. Target and
 * the two persisted mapping lists are declared as parent-qualified child elements, and Separator
 * is a value that defaults to a single space. ChildrenToProcess adds those three element nodes to
 * the children the base would process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ExecuteProcessExecutable", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class ExecuteableProcessSchema6000 : PFXmlSchema
    {
        public static XmlProperty Target = XmlProperty.Generate(nameof(Target), String.Empty, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty Separator = XmlProperty.Generate(nameof(Separator), " ");
        public static XmlProperty OutputMappings_Persisted = XmlProperty.Generate(nameof(OutputMappings_Persisted), string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public static XmlProperty InputParameters_Persisted = XmlProperty.Generate(nameof(InputParameters_Persisted), string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public ExecuteableProcessSchema6000()
        {
            Add<ExecuteableProcessSchema6000>();
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // The base list comes first. Union drops duplicates by reference, so a property node
            // the base already returns appears only once.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> { Target[converted], OutputMappings_Persisted[converted], InputParameters_Persisted[converted] });
        }
    }
}
