/*
 * Describes the 8.X swap-prompt activity. It differs from 7.X in its CLR namespace and prefixes
 * and adds the sap2010 namespace. The constructor runs the 6.X and 7.X constructors first through
 * base(), then maps each property from its 7.X counterpart of the same name. ChildrenToProcess is
 * inherited unchanged from the 7.X schema.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("SwapPromptActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]

    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SwapPromptActivitySchema8000 : jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton.SwapPromptActivitySchema7000
    {
        public SwapPromptActivitySchema8000()
            : base()
        {
           // Every property keeps its name from 7.X to 8.X. Values pass through unchanged, except
           // Bookmark, which uses BookmarkReferenceTransform, and the two prompt references, which
           // use PassThroughGuid.
           Update<SwapPromptActivitySchema8000>(SwapPromptActivitySchema6000.ID, SwapPromptActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark alone uses a transformation from Constants8X rather than the shared
            // Transformations.
            Update<SwapPromptActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<SwapPromptActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema8000>(SwapPromptActivitySchema6000.LastModifiedOn, SwapPromptActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema8000>(SwapPromptActivitySchema6000.LastModifiedBy, SwapPromptActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema8000>(SwapPromptActivitySchema6000.CreatedOn, SwapPromptActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema8000>(SwapPromptActivitySchema6000.CreatedBy, SwapPromptActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            // Unlike the 7.X subroutine schema, which passes a lambda, these pass Guid.Empty
            // directly.
            Update<SwapPromptActivitySchema8000>(SourcePrompt, SourcePrompt, Transformations.PassThroughGuid(System.Guid.Empty));
            Update<SwapPromptActivitySchema8000>(TargetPrompt, TargetPrompt, Transformations.PassThroughGuid(System.Guid.Empty));
            // The 7.X schema declares AnnotationText, but this is the first Update that maps it.
            Update<SwapPromptActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
