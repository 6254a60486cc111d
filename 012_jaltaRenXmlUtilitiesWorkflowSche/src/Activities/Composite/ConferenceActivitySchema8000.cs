/*
 * Declares the 8.X XML schema for the conference activity, derived from
 * ConferenceActivitySchema7006 and matched by the element name and namespaces in its attributes.
 * Its constructor runs the base constructors first. It then registers one Update for each property
 * it carries into 8.X, in every case with the same property as both target and source. Plain
 * values use PassThroughValue, branch properties use PassThroughNode, and the bookmark is the one
 * property sent through the 8.X BookmarkReferenceTransform. No property is added or removed by
 * this class itself.
 */
using System.Diagnostics.Contracts;
using System.Xml.Schema;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// The activity's CLR namespace is declared under the prefix mrwais, next to x and the sap2010
    /// presentation namespace.
    /// </summary>
    [PFXmlName("ConferenceActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("8.X")]
    public class ConferenceActivitySchema8000 : ConferenceActivitySchema7006
    {
        #region Constructors

        public ConferenceActivitySchema8000() : base()
        {
            // ID leads the list and, like every entry below, maps the property onto itself, so the
            // 8.X node takes its value from the property of the same name.
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.ID, ConferenceActivitySchema7005.ID, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.SystemName, ConferenceActivitySchema7005.SystemName, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.DisplayName, ConferenceActivitySchema7005.DisplayName, Transformations.PassThroughValue);
            // Unlike its neighbours, the bookmark value goes through
            // Constants8X.Transformations.BookmarkReferenceTransform instead of a pass-through.
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.Bookmark, ConferenceActivitySchema7005.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.Timeout, ConferenceActivitySchema7005.Timeout, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.MediaRecord, ConferenceActivitySchema7005.MediaRecord, Transformations.PassThroughValue);

            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.LastModifiedOn, ConferenceActivitySchema7005.LastModifiedOn, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.LastModifiedBy, ConferenceActivitySchema7005.LastModifiedBy, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.CreatedOn, ConferenceActivitySchema7005.CreatedOn, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.CreatedBy, ConferenceActivitySchema7005.CreatedBy, Transformations.PassThroughValue);

            // Destination type, destination text and destination reference ID are each passed
            // through as separate values.
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.DestinationType, ConferenceActivitySchema7005.DestinationType, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.Destination, ConferenceActivitySchema7005.Destination, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.DestinationRefId, ConferenceActivitySchema7005.DestinationRefId, Transformations.PassThroughValue);

            // The external-call flag, the three prompt reference IDs and SwitchTimeout are all
            // plain values passed through.
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.ExternalCall, ConferenceActivitySchema7005.ExternalCall, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.PreConnectPromptRefID, ConferenceActivitySchema7005.PreConnectPromptRefID, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.ConnectingToCustomerPromptRefID, ConferenceActivitySchema7005.ConnectingToCustomerPromptRefID, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.GreetingMsgToCustomerPromptRefID, ConferenceActivitySchema7005.GreetingMsgToCustomerPromptRefID, Transformations.PassThroughValue);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.SwitchTimeout, ConferenceActivitySchema7005.SwitchTimeout, Transformations.PassThroughValue);

            // Branch properties use PassThroughNode rather than PassThroughValue, because they
            // hold child nodes rather than a single value.
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.DestinationBusyBranch, ConferenceActivitySchema7005.DestinationBusyBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.ClientDisconnectedBranch, ConferenceActivitySchema7005.ClientDisconnectedBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.AgentDisconnectedBranch, ConferenceActivitySchema7005.AgentDisconnectedBranch, Transformations.PassThroughNode);

            // SuccessBranch is the only property named through ConferenceActivitySchema7006; all
            // the others are named through ConferenceActivitySchema7005.
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7006.SuccessBranch, ConferenceActivitySchema7006.SuccessBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.TimeoutBranch, ConferenceActivitySchema7005.TimeoutBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.InvalidBranch, ConferenceActivitySchema7005.InvalidBranch, Transformations.PassThroughNode);
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.FailureBranch, ConferenceActivitySchema7005.FailureBranch, Transformations.PassThroughNode);
            // AnnotationText is a value, not a branch, so it goes back to PassThroughValue after
            // the branch nodes.
            Update<ConferenceActivitySchema8000>(ConferenceActivitySchema7005.AnnotationText, ConferenceActivitySchema7005.AnnotationText, Transformations.PassThroughValue);
        }

        #endregion Constructors
    }
}
