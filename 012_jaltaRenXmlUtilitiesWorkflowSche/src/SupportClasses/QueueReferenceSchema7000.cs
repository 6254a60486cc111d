/*
 * Describes the 7.X QueueReference element in the EntityReferences CLR namespace under the prwae
 * prefix, with a single Reference property.
 */
using System;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses.Execution;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("QueueReference", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueReferenceSchema7000 : PFXmlSchema
    {
        /// <summary>
        /// The default is the fixed string form of Guid.Empty. It is shared by every instance and
        /// inherited unchanged by QueueReferenceSchema8000.
        /// </summary>
        public static XmlProperty Reference = XmlProperty.Generate(nameof(Reference), Guid.Empty.ToString());

        public QueueReferenceSchema7000()
        {
            Add<QueueReferenceSchema7000>();
        }
    }
}
