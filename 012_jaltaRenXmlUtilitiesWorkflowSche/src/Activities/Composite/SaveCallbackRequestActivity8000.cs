using jaltaRen.Xml.Utilities.Workflow.Attributes;
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("SaveCallbackRequestActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("8.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SaveCallbackRequestActivity8000 : SaveCallbackRequestActivity7007GA
    {
        public SaveCallbackRequestActivity8000()
        {
            Add<SaveCallbackRequestActivity8000>();
            
            Update<SaveCallbackRequestActivity8000>(ID, ID, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Unlike the 7.x classes, this one maps Bookmark, using the shared 8.X bookmark
            // reference transform.
            Update<SaveCallbackRequestActivity8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<SaveCallbackRequestActivity8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity8000>(ChildReportingEnabled, ChildReportingEnabled, Transformations.PassThroughValue);
            // The reason passes through as it is; the lookup of localized text from the parent
            // class is not used again at this version.
            Update<SaveCallbackRequestActivity8000>(CallbackRequestReason, CallbackRequestReason, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity8000>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
            Update<SaveCallbackRequestActivity8000>(FailureBranch, FailureBranch, Transformations.PassThroughNode);
            Update<SaveCallbackRequestActivity8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
            
        }

    }
}
