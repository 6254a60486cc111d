/*
 * Describes the 8.X QueueFromVariableReference element. It inherits the 7.X Reference property and
 * moves it to the Elderix EntityReferences CLR namespace under the mrwae prefix.
 */
using System;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("8.X")]
    [PFXmlName("QueueFromVariableReference", "clr-namespace:Elderix.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwae", "clr-namespace:Elderix.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueFromVariableReferenceSchema8000 : QueueFromVariableReferenceSchema7000
    {
        public QueueFromVariableReferenceSchema8000()
        {
            Add<QueueFromVariableReferenceSchema8000>();

            // Reference is paired with itself through PassThroughGuid, which is given a function
            // that returns Guid.Empty whatever context it receives.
            Update<QueueFromVariableReferenceSchema8000>(Reference, Reference, Transformations.PassThroughGuid(c => Guid.Empty));
        }
    }
}
