/*
 * Builds the 8.X validate-date-time schema on top of the 7.X one, moving the element to a
 * different CLR namespace under mrwais and adding sap2010. The constructor calls Add for this type
 * and then maps every inherited property onto itself. Values pass through unchanged except two:
 * Bookmark uses the 8.X bookmark reference transform, and PastDatesAreValid goes through a boolean
 * transform with false as its argument.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("ValidateDateTimeActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("8.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ValidateDateTimeActivitySchema8000 : ValidateDateTimeActivitySchema7000
    {
        public ValidateDateTimeActivitySchema8000()
        {
            Add<ValidateDateTimeActivitySchema8000>();

            Update<ValidateDateTimeActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            Update<ValidateDateTimeActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<ValidateDateTimeActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // This handles Bookmark the same way as ListenActivitySchema8000, in place of the node
            // copying ListenActivitySchema7006 uses for its Bookmark.
            Update<ValidateDateTimeActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<ValidateDateTimeActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<ValidateDateTimeActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<ValidateDateTimeActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<ValidateDateTimeActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            Update<ValidateDateTimeActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<ValidateDateTimeActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            // The false argument matches the "False" default declared on the 7.X property.
            Update<ValidateDateTimeActivitySchema8000>(PastDatesAreValid, PastDatesAreValid, Transformations.PassThroughBool(false));

            // The three branches are copied as whole nodes with PassThroughNode rather than as
            // values, in line with ChildrenToProcess visiting them as child nodes.
            Update<ValidateDateTimeActivitySchema8000>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
            Update<ValidateDateTimeActivitySchema8000>(FailureBranch, FailureBranch, Transformations.PassThroughNode);
            Update<ValidateDateTimeActivitySchema8000>(TimeoutBranch, TimeoutBranch, Transformations.PassThroughNode);
            Update<ValidateDateTimeActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
