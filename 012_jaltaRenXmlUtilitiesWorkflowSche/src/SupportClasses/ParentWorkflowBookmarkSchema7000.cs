/*
 * Describes the 7.X ParentWorkflowBookmark element in the Extensions CLR namespace under the prwae
 * prefix. Its BookmarkID and BookmarkOptions defaults are set once in static fields.
 */
using System;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses.Execution;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("ParentWorkflowBookmark", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ParentWorkflowBookmarkSchema7000 : PFXmlSchema
    {
        /// <summary>
        /// This GUID is generated once, when this type is initialized, and is separate from the one
        /// in ActivityBookmarkSchema7000, so the two schemas have different defaults.
        /// </summary>
        public static XmlProperty BookmarkID = XmlProperty.Generate(nameof(BookmarkID), Guid.NewGuid().ToString());
        public static XmlProperty BookmarkOptions = XmlProperty.Generate(nameof(BookmarkOptions), "MultipleResume, NonBlocking");

        public ParentWorkflowBookmarkSchema7000()
        {
            Add<ParentWorkflowBookmarkSchema7000>();
        }
    }
}
