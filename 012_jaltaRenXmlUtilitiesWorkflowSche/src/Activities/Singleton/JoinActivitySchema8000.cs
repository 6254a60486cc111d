/*
 * Describes the 8.X join activity under the new CLR namespace, with new prefixes and the added
 * sap2010 presentation namespace. The class declares no fields, so the names used here are the 7.X
 * fields, and the 7.X constructor has already run when Add is called with this type. Each Update
 * maps an inherited property onto the same property object. Values pass through unchanged except
 * Bookmark, which uses the 8.X bookmark reference transform.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("JoinActivity",
    "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", 
        "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", 
        "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais",
        "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", 
        "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class JoinActivitySchema8000 
        : JoinActivitySchema7000
    {
        public JoinActivitySchema8000()
        {
            // Add comes before any mapping, in the same order the 8.X junk email schema uses.
            Add<JoinActivitySchema8000>();
            Update<JoinActivitySchema8000>(ID, JoinActivitySchema7000.ID, Transformations.PassThroughValue);
            Update<JoinActivitySchema8000>(SystemName, JoinActivitySchema7000.SystemName, Transformations.PassThroughValue);
            Update<JoinActivitySchema8000>(DisplayName, JoinActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark is the only transformed value, and the inherited ChildrenToProcess also
            // lists its node for processing.
            Update<JoinActivitySchema8000>(Bookmark, JoinActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<JoinActivitySchema8000>(MediaRecord, JoinActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            // Timeout passes through unchanged, so a 7.X value such as "3000" arrives as the same
            // text.
            Update<JoinActivitySchema8000>(Timeout, JoinActivitySchema7000.Timeout, Transformations.PassThroughValue);
            Update<JoinActivitySchema8000>(LastModifiedOn, JoinActivitySchema7000.LastModifiedOn, Transformations.PassThroughValue);
            Update<JoinActivitySchema8000>(LastModifiedBy, JoinActivitySchema7000.LastModifiedBy, Transformations.PassThroughValue);
            Update<JoinActivitySchema8000>(CreatedOn, JoinActivitySchema7000.CreatedOn, Transformations.PassThroughValue);
            Update<JoinActivitySchema8000>(CreatedBy, JoinActivitySchema7000.CreatedBy, Transformations.PassThroughValue);
            // AnnotationText is mapped last, from the 7.X field of the same name.
            Update<JoinActivitySchema8000>(AnnotationText, JoinActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }
}
