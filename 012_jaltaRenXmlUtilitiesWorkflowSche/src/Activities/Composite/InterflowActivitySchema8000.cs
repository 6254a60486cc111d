/*
 * Maps the 7.X interflow activity, through its base InterflowActivitySchema7000, to the 8.X
 * InterflowActivity element in the Elderix namespaces with the sap2010 prefix. The constructor
 * calls Add for this class and then registers one Update per property, each mapping the property
 * onto itself. Values pass through unchanged except four: the bookmark, the bool flag, the
 * destination type and the reference id. These use the same transforms as the 8.X in-queue
 * transfer schema.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlName("InterflowActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class InterflowActivitySchema8000 : InterflowActivitySchema7000
    {
        public InterflowActivitySchema8000()
        {
            Add<InterflowActivitySchema8000>();
            // ID, the names and the audit fields copy over as plain values.
            Update<InterflowActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            Update<InterflowActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<InterflowActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark is the one property here routed through BookmarkReferenceTransform.
            Update<InterflowActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<InterflowActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<InterflowActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<InterflowActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<InterflowActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<InterflowActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<InterflowActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            // ExternalTransfer is given PassThroughBool(false), and DestinationType is given
            // PassThroughValueOrDefault with "String".
            Update<InterflowActivitySchema8000>(ExternalTransfer, ExternalTransfer, Transformations.PassThroughBool(false));
            Update<InterflowActivitySchema8000>(DestinationType, DestinationType, Transformations.PassThroughValueOrDefault("String"));
            Update<InterflowActivitySchema8000>(Destination, Destination, Transformations.PassThroughValue);
            // The lambda passed to PassThroughGuid ignores its argument and returns Guid.Empty.
            Update<InterflowActivitySchema8000>(DestinationRefId, DestinationRefId, Transformations.PassThroughGuid((c) => Guid.Empty));
            // Only the success and failure branches are mapped here, each with PassThroughNode.
            Update<InterflowActivitySchema8000>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
            Update<InterflowActivitySchema8000>(FailureBranch, FailureBranch, Transformations.PassThroughNode);
            Update<InterflowActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
