using System;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    /// <summary>
    /// Schema for the 8.X ExecuteProcessExecutable element, using the mrwae1 prefix over the
    /// Elderix Execution namespace.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("ExecuteProcessExecutable", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwae1", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ExecuteableProcessSchema8000 : ExecuteableProcessSchema7000
    {
        public ExecuteableProcessSchema8000()
            : base()
        {
            Update<ExecuteableProcessSchema8000>(ExecuteableProcessSchema6000.Target, ExecuteableProcessSchema6000.Target, Transformations.PassThroughNode);
            Update<ExecuteableProcessSchema8000>(ExecuteableProcessSchema6000.Separator, ExecuteableProcessSchema6000.Separator, Transformations.PassThroughValue);
            // The persisted maps use the shared 8.X map-parameter transformation and not the 7.X
            // Convert_Array.
            Update<ExecuteableProcessSchema8000>(ExecuteableProcessSchema6000.OutputMappings_Persisted, ExecuteableProcessSchema6000.OutputMappings_Persisted, Constants8X.Transformations.ExecuteProcessPersisitedMapParam);
            Update<ExecuteableProcessSchema8000>(ExecuteableProcessSchema6000.InputParameters_Persisted, ExecuteableProcessSchema6000.InputParameters_Persisted, Constants8X.Transformations.ExecuteProcessPersisitedMapParam);
        }

        /// <summary>
        /// Runs the base pre-processing first. The 7.X PreProcess returns at once, so that call
        /// does no work here.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            // The base call stays before the Target rewrite so that any base changes are applied
            // before the child element is removed.
            base.PreProcess(converted, original, context);

            // Need to pre-process the target if it is expressed as a value, not an object or a variable.
            // Target Variable example
            // <prwae1:ExecuteProcessExecutable Target="{x:null}" />
            // Taget Activity Object example
            // <prwae1:ExecuteProcessExecutable.Target>
            //   <prwae:ActivityParameter Variable="{x:Null}" Value="SayPlus1" Type="{x:Type x:String}" .... />
            // </prwae1:ExecuteProcessExecutable.Target>

            if (original.Attributes.OfType<XmlAttribute>().Any(att => att.LocalName == "Target"))
            {
                // remove the target element
                converted.RemoveChild(ExecuteableProcessSchema6000.Target[converted]);

                // create an attribute in the converted node
                (converted as XmlElement).SetAttribute("Target", (original as XmlElement).GetAttribute("Target"));
            }
        }
    }
}
