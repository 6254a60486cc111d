/*
 * Maps the 7.X in-queue transfer activity to the 8.X element in the Elderix namespaces with the
 * sap2010 prefix. The constructor registers an Update for each property, mapping the property onto
 * itself with a transformation. ChildrenToProcess is inherited unchanged. Most values pass through
 * as they are. The bookmark goes through BookmarkReferenceTransform, and the flags, choice values
 * and reference id use transforms that are handed a value. The three branches pass through as
 * nodes.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlName("InQueueTransferActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class InQueueTransferActivitySchema8000 : InQueueTransferActivitySchema7000
    {
        public InQueueTransferActivitySchema8000()
        {
            Update<InQueueTransferActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            Update<InQueueTransferActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<InQueueTransferActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark alone uses Constants8X.Transformations.BookmarkReferenceTransform instead
            // of a plain value copy.
            Update<InQueueTransferActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<InQueueTransferActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<InQueueTransferActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);

            Update<InQueueTransferActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<InQueueTransferActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<InQueueTransferActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<InQueueTransferActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            // ExternalTransfer and CampOnBusy use PassThroughBool(false), matching the "False"
            // string the 7.X fields were generated with.
            Update<InQueueTransferActivitySchema8000>(ExternalTransfer, ExternalTransfer, Transformations.PassThroughBool(false));
            // DestinationType hands "String" to PassThroughValueOrDefault, while the 7.X field was
            // generated with "Queue". TransferType uses "Blind" in both places.
            Update<InQueueTransferActivitySchema8000>(DestinationType, DestinationType, Transformations.PassThroughValueOrDefault("String"));
            Update<InQueueTransferActivitySchema8000>(Destination, Destination, Transformations.PassThroughValue);
            // PassThroughGuid takes a function of one argument. This lambda ignores that argument
            // and yields Guid.Empty, the same Guid the 7.X field was generated from.
            Update<InQueueTransferActivitySchema8000>(DestinationRefId, DestinationRefId, Transformations.PassThroughGuid((c) => Guid.Empty));
            Update<InQueueTransferActivitySchema8000>(TransferType, TransferType, Transformations.PassThroughValueOrDefault("Blind"));
            Update<InQueueTransferActivitySchema8000>(CampOnBusy, CampOnBusy, Transformations.PassThroughBool(false));
            // SwitchTimeout and Timeout both pass their values through unchanged.
            Update<InQueueTransferActivitySchema8000>(SwitchTimeout, SwitchTimeout, Transformations.PassThroughValue);
            // The abandoned, success and failure branches each use PassThroughNode, the
            // single-node transform.
            Update<InQueueTransferActivitySchema8000>(AbandonedBranch, AbandonedBranch, Transformations.PassThroughNode);
            Update<InQueueTransferActivitySchema8000>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
            Update<InQueueTransferActivitySchema8000>(FailureBranch, FailureBranch, Transformations.PassThroughNode);
            Update<InQueueTransferActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
