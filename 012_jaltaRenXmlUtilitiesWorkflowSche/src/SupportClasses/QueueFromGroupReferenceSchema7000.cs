/*
 * Describes the 7.X QueueFromGroupReference element in the EntityReferences CLR namespace under
 * the prwae prefix, with a single Reference property.
 */
using System;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses.Execution;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("QueueFromGroupReference", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueFromGroupReferenceSchema7000 : PFXmlSchema
    {
        /// <summary>
        /// The default is fixed as the string form of Guid.Empty, the same for every instance,
        /// rather than a freshly generated GUID as in the bookmark schemas.
        /// </summary>
        public static XmlProperty Reference = XmlProperty.Generate(nameof(Reference), Guid.Empty.ToString());

        public QueueFromGroupReferenceSchema7000()
        {
            Add<QueueFromGroupReferenceSchema7000>();
        }
    }
}
