using System;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    /// <summary>
    /// Schema for the 8.X QueueFromGroupReference element. The CLR namespace moves to the Elderix
    /// root and the prefix changes from prwae to mrwae; the element name stays the same.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("QueueFromGroupReference", "clr-namespace:Elderix.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwae", "clr-namespace:Elderix.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueFromGroupReferenceSchema8000 : QueueFromGroupReferenceSchema7000
    {
        public QueueFromGroupReferenceSchema8000()
        {
            // Register this type's own properties first, then map the inherited Reference property
            // from the 7.X element.
            Add<QueueFromGroupReferenceSchema8000>();

            // Reference goes through PassThroughGuid, and the lambda supplies Guid.Empty to it.
            // The inherited property is both source and target.
            Update<QueueFromGroupReferenceSchema8000>(Reference, Reference, Transformations.PassThroughGuid(c => Guid.Empty));
        }
    }
}
