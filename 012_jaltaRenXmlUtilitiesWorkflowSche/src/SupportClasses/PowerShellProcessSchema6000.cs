/*
 * Describes the 6.X ExecuteProcessPowerShell element and its four property descriptors. Three of
 * them use the ParentQualifiedElement format. ChildrenToProcess adds exactly those three nodes to
 * whatever the base returns, so they are included in the children handed back for this element.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Base;
using Schema = jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ExecuteProcessPowerShell", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class PowerShellProcessSchema6000 : PFXmlSchema
    {
        public PowerShellProcessSchema6000()
        {
            Add<PowerShellProcessSchema6000>();
        }

        /// <summary>
        /// This is the only property given a single space as its second argument; the other three
        /// get string.Empty.
        /// </summary>
        public static XmlProperty Separator = XmlProperty.Generate("Separator", " ");
        public static XmlProperty Target = XmlProperty.Generate("Target", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty OutputMappings_Persisted = XmlProperty.Generate("OutputMappings_Persisted", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty InputParameters_Persisted = XmlProperty.Generate("InputParameters_Persisted", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union keeps the base children first and appends the three property nodes read from
            // the converted element. It drops any node already present, so a node the base
            // returned is not listed twice.
            return base.ChildrenToProcess(converted, context)
                    .Union(new List<XmlNode>() { Target[converted], OutputMappings_Persisted[converted], InputParameters_Persisted[converted] });
        }
    }
}
