/*
 * Carries ParentWorkflowBookmark to 8.X. It declares the XAML x namespace and an mrwae prefix for
 * the Elderix Extensions namespace. Both of its properties are taken from the 7.X schema, and each
 * is paired with itself.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using Schema = jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ParentWorkflowBookmark", "clr-namespace:Elderix.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("mrwae", "clr-namespace:Elderix.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ParentWorkflowBookmarkSchema8000 : ParentWorkflowBookmarkSchema7000
    {
        public ParentWorkflowBookmarkSchema8000()
        {
            Add<ParentWorkflowBookmarkSchema8000>();
            // BookmarkID uses PassThroughGuid with a delegate that ignores its argument and
            // returns Guid.Empty. BookmarkOptions on the next line uses the plain PassThroughValue
            // instead.
            Update<ParentWorkflowBookmarkSchema8000>(Schema.ParentWorkflowBookmarkSchema7000.BookmarkID, Schema.ParentWorkflowBookmarkSchema7000.BookmarkID, Transformations.PassThroughGuid(c => Guid.Empty));
            Update<ParentWorkflowBookmarkSchema8000>(Schema.ParentWorkflowBookmarkSchema7000.BookmarkOptions, Schema.ParentWorkflowBookmarkSchema7000.BookmarkOptions, Transformations.PassThroughValue);
        }
    }
}
