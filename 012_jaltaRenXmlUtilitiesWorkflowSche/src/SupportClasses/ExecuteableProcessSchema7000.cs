/*
 * Describes the 7.X ExecuteProcessExecutable element and inherits the 6.X properties and their
 * ChildrenToProcess. The constructor pairs each inherited property with itself: Target passes
 * through as a node, Separator as a value, and both persisted lists go through Convert_Array.
 * PreProcess is overridden so that it does nothing.
 */
using System;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    /// <summary>
    /// Schema for the 7.X ExecuteProcessExecutable element, using the prwae1 prefix over the
    /// jaltaRen Execution namespace.
    /// </summary>
    [PFXmlVersion("7.X")]
    [PFXmlName("ExecuteProcessExecutable", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae1", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class ExecuteableProcessSchema7000 : ExecuteableProcessSchema6000
    {
        public ExecuteableProcessSchema7000()
            : base()
        {
            // The base constructor has already run Add for the 6.X type, so this Add and the
            // Update calls follow it.
            Add<ExecuteableProcessSchema7000>();

            Update<ExecuteableProcessSchema7000>(ExecuteableProcessSchema6000.Target, ExecuteableProcessSchema6000.Target, Transformations.PassThroughNode);
            Update<ExecuteableProcessSchema7000>(ExecuteableProcessSchema6000.Separator, ExecuteableProcessSchema6000.Separator, Transformations.PassThroughValue);
            Update<ExecuteableProcessSchema7000>(ExecuteableProcessSchema6000.OutputMappings_Persisted, ExecuteableProcessSchema6000.OutputMappings_Persisted, Convert_Array);
            Update<ExecuteableProcessSchema7000>(ExecuteableProcessSchema6000.InputParameters_Persisted, ExecuteableProcessSchema6000.InputParameters_Persisted, Convert_Array);
        }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            // Returns without calling the base, so no base pre-processing runs for this element; a
            // subclass that calls base.PreProcess reaches this empty body.
            return;
        }

        private static Func<XmlNode, XmlNode, XmlConversionContext, Object> Convert_Array = (oldSettings, newSettings, context) =>
        {
            // Returns the grandchildren that sit under the property's first child. A property
            // element holding one container with two items yields those two items. A missing or
            // childless property, or a first child with no children of its own such as a text
            // node, yields null.
            if (oldSettings != null && oldSettings.HasChildNodes)
            {
                var nonText = oldSettings.FirstChild as XmlNode;

                if (nonText.HasChildNodes)
                {
                    // OfType gives a lazy sequence over the live ChildNodes, so it is evaluated
                    // only when the caller enumerates it.
                    return nonText.ChildNodes.OfType<XmlNode>();
                }
                else
                {
                    return null;
                }
            }
            else
            {
                    return null;
            }
        };
    }
}
