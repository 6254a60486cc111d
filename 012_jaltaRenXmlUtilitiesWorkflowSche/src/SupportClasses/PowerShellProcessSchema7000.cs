/*
 * Maps ExecuteProcessPowerShell from 6.X to 7.X under the prefix prwae1. Separator and Target are
 * paired with themselves through the pass-through transformations. The two persisted collections
 * go through Convert_Array, which lifts the items out of their wrapper node.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using Schema = jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("ExecuteProcessPowerShell", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae1", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class PowerShellProcessSchema7000 : PowerShellProcessSchema6000
    {
        public PowerShellProcessSchema7000()
        {
            Add<PowerShellProcessSchema7000>();

            Update<PowerShellProcessSchema7000>(Separator, Separator, Transformations.PassThroughValue);
            Update<PowerShellProcessSchema7000>(Target, Target, Transformations.PassThroughNode);
            Update<PowerShellProcessSchema7000>(OutputMappings_Persisted, OutputMappings_Persisted, Convert_Array);
            Update<PowerShellProcessSchema7000>(InputParameters_Persisted, InputParameters_Persisted, Convert_Array);
        }

        /// <summary>
        /// This override is empty, so no PreProcess logic from the base runs for this version.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }

        /// <summary>
        /// Returns the child nodes of the first child of oldSettings as a lazy OfType sequence. For
        /// example,
        /// &lt;OutputMappings_Persisted&gt;&lt;Coll&gt;&lt;A/&gt;&lt;B/&gt;&lt;/Coll&gt;&lt;/OutputMappings_Persisted&gt;
        /// yields A and B. It returns null when oldSettings is null, has no children, or its first
        /// child has no children.
        /// </summary>
        static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_Array = (oldSettings, newSettings, context) =>
        {
            if (oldSettings != null && oldSettings.HasChildNodes)
            {
                // Only the first child is examined; any later siblings are ignored.
                var oldCollectionNode = oldSettings.FirstChild;
                if (oldCollectionNode.HasChildNodes)
                {
                    return oldCollectionNode.ChildNodes.OfType<XmlNode>();
                }

                return null;
            }
            return null;
        };
    }
}
