/*
 * Maps the 7.x form of the inqueue activity element onto the 8.x form, which uses a different
 * activity namespace and adds a presentation namespace prefix. It declares no properties of its
 * own. Its constructor registers the inherited ones for this type and then pairs each with its
 * 7000 counterpart and a transformation. Most content passes through unchanged, the bookmark goes
 * through the 8.x bookmark reference transform, and the subroutine reference goes through a GUID
 * pass-through.
 */
using System;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ConnectToCallerActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwai", "clr-namespace:Elderix.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ConnectToCallerActivitySchema8000 : ConnectToCallerActivitySchema7000
    {
        public ConnectToCallerActivitySchema8000()
        {
            // Runs after the 7000 constructor has already called Add for its own type, and before
            // the Update calls below, registering the same inherited fields for the 8000 type.
            Add<ConnectToCallerActivitySchema8000>();
            
            // No field is declared again, so each Update names the same static property as both
            // target and source; only the transformation can change the content.
            Update<ConnectToCallerActivitySchema8000>(ID, ConnectToCallerActivitySchema7000.ID, Transformations.PassThroughValue);
            Update<ConnectToCallerActivitySchema8000>(SystemName, ConnectToCallerActivitySchema7000.SystemName, Transformations.PassThroughValue);
            Update<ConnectToCallerActivitySchema8000>(DisplayName, ConnectToCallerActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark alone is rewritten, through
            // Constants8X.Transformations.BookmarkReferenceTransform; every other property keeps
            // its value or node.
            Update<ConnectToCallerActivitySchema8000>(Bookmark, ConnectToCallerActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            // Timeout and MediaRecord are carried here as whole nodes, whereas the 7006 conference
            // schema carries them as values.
            Update<ConnectToCallerActivitySchema8000>(Timeout, ConnectToCallerActivitySchema7000.Timeout, Transformations.PassThroughNode);
            Update<ConnectToCallerActivitySchema8000>(MediaRecord, ConnectToCallerActivitySchema7000.MediaRecord, Transformations.PassThroughNode);
            Update<ConnectToCallerActivitySchema8000>(LastModifiedOn, ConnectToCallerActivitySchema7000.LastModifiedOn, Transformations.PassThroughValue);
            Update<ConnectToCallerActivitySchema8000>(LastModifiedBy, ConnectToCallerActivitySchema7000.LastModifiedBy, Transformations.PassThroughValue);
            Update<ConnectToCallerActivitySchema8000>(CreatedOn, ConnectToCallerActivitySchema7000.CreatedOn, Transformations.PassThroughValue);
            Update<ConnectToCallerActivitySchema8000>(CreatedBy, ConnectToCallerActivitySchema7000.CreatedBy, Transformations.PassThroughValue);
            Update<ConnectToCallerActivitySchema8000>(SubroutineName, ConnectToCallerActivitySchema7000.SubroutineName, Transformations.PassThroughValue);
            // PassThroughGuid is given Guid.Empty, the same value the 7000 schema uses as this
            // property's default.
            Update<ConnectToCallerActivitySchema8000>(SubroutineRefID, ConnectToCallerActivitySchema7000.SubroutineRefID, Transformations.PassThroughGuid(Guid.Empty));
            Update<ConnectToCallerActivitySchema8000>(NoPortAvailableBranch, ConnectToCallerActivitySchema7000.NoPortAvailableBranch, Transformations.PassThroughNode);
            Update<ConnectToCallerActivitySchema8000>(FailureBranch, ConnectToCallerActivitySchema7000.FailureBranch, Transformations.PassThroughNode);
            Update<ConnectToCallerActivitySchema8000>(AnnotationText, ConnectToCallerActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }
}
