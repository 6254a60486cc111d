/*
 * Maps the 7.X RouteActivity to the 8.X form, whose attributes point at a different CLR namespace
 * and add the sap2010 prefix. The class declares no XmlProperty fields and inherits every one from
 * RouteActivitySchema7000. Each Update call in the constructor therefore pairs a property with the
 * same 7.X property and only picks how its value moves across. Most values pass through unchanged.
 * Bookmark goes through the 8.X bookmark reference transform, the branches are passed as nodes,
 * and the boolean, destination type and GUID values get fallbacks.
 */
using System;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlName("RouteActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", XamlValues.Namespaces.XamlNamespace)]
    [PFXmlNamespace("sap2010", XamlValues.Namespaces.ActivitiesNamespace)]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class RouteActivitySchema8000 : RouteActivitySchema7000
    {
        public RouteActivitySchema8000()
        {
            Add<RouteActivitySchema8000>();

            // Inside this class, ID and RouteActivitySchema7000.ID name the same inherited static
            // field. The first argument is the target property and the second the source, as
            // RulesActivitySchema7000 shows when it maps Name to SystemName.
            Update<RouteActivitySchema8000>(ID, RouteActivitySchema7000.ID, Transformations.PassThroughValue);
            Update<RouteActivitySchema8000>(SystemName, RouteActivitySchema7000.SystemName, Transformations.PassThroughValue);
            Update<RouteActivitySchema8000>(DisplayName, RouteActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark is the one property that is neither copied as a plain value nor as a node.
            // It goes through Constants8X.Transformations.BookmarkReferenceTransform.
            Update<RouteActivitySchema8000>(Bookmark, RouteActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<RouteActivitySchema8000>(Timeout, RouteActivitySchema7000.Timeout, Transformations.PassThroughValue);
            Update<RouteActivitySchema8000>(MediaRecord, RouteActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            Update<RouteActivitySchema8000>(LastModifiedOn, RouteActivitySchema7000.LastModifiedOn, Transformations.PassThroughValue);
            Update<RouteActivitySchema8000>(LastModifiedBy, RouteActivitySchema7000.LastModifiedBy, Transformations.PassThroughValue);
            Update<RouteActivitySchema8000>(CreatedOn, RouteActivitySchema7000.CreatedOn, Transformations.PassThroughValue);
            Update<RouteActivitySchema8000>(CreatedBy, RouteActivitySchema7000.CreatedBy, Transformations.PassThroughValue);
            // PassThroughBool is handed false, the same value ExternalTransfer is generated with
            // in 7.X.
            Update<RouteActivitySchema8000>(ExternalTransfer, RouteActivitySchema7000.ExternalTransfer, Transformations.PassThroughBool(false));
            // The fallback here is "String", not the "Queue" that DestinationType is generated
            // with in 7.X.
            Update<RouteActivitySchema8000>(DestinationType, RouteActivitySchema7000.DestinationType, Transformations.PassThroughValueOrDefault("String"));
            Update<RouteActivitySchema8000>(Destination, RouteActivitySchema7000.Destination, Transformations.PassThroughValue);
            // The fallback is given as a function of the conversion argument; this one ignores its
            // argument and always yields Guid.Empty.
            Update<RouteActivitySchema8000>(DestinationRefId, RouteActivitySchema7000.DestinationRefId, Transformations.PassThroughGuid(c => Guid.Empty));
            // Both branches use PassThroughNode rather than PassThroughValue, matching the way 7.X
            // lists them among the child nodes to process.
            Update<RouteActivitySchema8000>(SuccessBranch, RouteActivitySchema7000.SuccessBranch, Transformations.PassThroughNode);
            Update<RouteActivitySchema8000>(FailureBranch, RouteActivitySchema7000.FailureBranch, Transformations.PassThroughNode);
            Update<RouteActivitySchema8000>(AnnotationText, RouteActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }
}
