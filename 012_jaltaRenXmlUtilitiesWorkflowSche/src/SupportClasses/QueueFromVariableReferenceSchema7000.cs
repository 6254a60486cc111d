/*
 * Describes the 7.X QueueFromVariableReference element in the EntityReferences CLR namespace under
 * the prwae prefix, with one Reference property.
 */
using System;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses.Execution;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("QueueFromVariableReference", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueFromVariableReferenceSchema7000 : PFXmlSchema
    {
        /// <summary>
        /// The default is the fixed string form of Guid.Empty, set once in a static field and
        /// shared by all instances and by the 8.X subclass.
        /// </summary>
        public static XmlProperty Reference = XmlProperty.Generate(nameof(Reference), Guid.Empty.ToString());

        public QueueFromVariableReferenceSchema7000()
        {
            Add<QueueFromVariableReferenceSchema7000>();
        }
    }
}
