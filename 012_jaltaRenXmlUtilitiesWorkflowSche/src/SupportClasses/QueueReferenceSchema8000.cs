/*
 * Carries the inherited 7.X Reference property into the 8.X QueueReference element. The 7.X base
 * constructor runs first, so its Add comes before this class's Add and Update.
 */
using System;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    /// <summary>
    /// Schema for the 8.X QueueReference element. The namespace root moves to Elderix and the
    /// prefix becomes mrwae.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("QueueReference", "clr-namespace:Elderix.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwae", "clr-namespace:Elderix.Routing.Workflow.Activities.EntityReferences;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueReferenceSchema8000 : QueueReferenceSchema7000
    {
        public QueueReferenceSchema8000()
        {
            Add<QueueReferenceSchema8000>();

            // The inherited Reference field is paired with itself, through PassThroughGuid with a
            // function that ignores its context and returns Guid.Empty.
            Update<QueueReferenceSchema8000>(Reference, Reference, Transformations.PassThroughGuid(c => Guid.Empty));
        }
    }
}
