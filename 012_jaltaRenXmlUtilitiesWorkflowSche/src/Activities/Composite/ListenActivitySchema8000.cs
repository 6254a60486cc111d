/*
 * Describes the 8.X listen activity, whose element moves to a different CLR namespace under the
 * mrwais prefix and adds the sap2010 presentation namespace. The constructor maps each property
 * onto itself. There is no IsMatch override, so the inherited 7006 test on the SilenceDuration
 * format still applies.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("ListenActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("8.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ListenActivitySchema8000 : ListenActivitySchema7006
    {
        public ListenActivitySchema8000()
        {
            Update<ListenActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            Update<ListenActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<ListenActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Unlike 7006, which copies the Bookmark node, 8.X routes it through
            // Constants8X.Transformations.BookmarkReferenceTransform.
            Update<ListenActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<ListenActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<ListenActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<ListenActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<ListenActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<ListenActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);

            // This is a plain pass-through: the incoming value is already in the TimeSpan form
            // produced by the 7006 mapping, so no further change is applied.
            Update<ListenActivitySchema8000>(SilenceDuration, SilenceDuration, Transformations.PassThroughValue);
            Update<ListenActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
