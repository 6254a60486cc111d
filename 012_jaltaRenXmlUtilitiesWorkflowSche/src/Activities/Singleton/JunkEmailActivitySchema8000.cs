/*
 * Describes the 8.X junk email activity under the new CLR namespace, with new prefixes and the
 * added sap2010 presentation namespace. The class declares no fields, so the names used here are
 * the 7.X fields, which the base constructor has already registered by the time Add runs with this
 * type. Each Update maps an inherited property onto the same property object, passing values
 * through unchanged except Bookmark.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("JunkEmailActivity",
    "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", 
        "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", 
        "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais",
        "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", 
        "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class JunkEmailActivitySchema8000
        : JunkEmailActivitySchema7000
    {
        public JunkEmailActivitySchema8000()
        {
            // Add is called before any Update, the same order the 8.X join schema uses.
            Add<JunkEmailActivitySchema8000>();
            Update<JunkEmailActivitySchema8000>(ID, JunkEmailActivitySchema7000.ID, Transformations.PassThroughValue);
            Update<JunkEmailActivitySchema8000>(SystemName, JunkEmailActivitySchema7000.SystemName, Transformations.PassThroughValue);
            Update<JunkEmailActivitySchema8000>(DisplayName, JunkEmailActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark goes through the shared 8.X bookmark reference transform, and the inherited
            // ChildrenToProcess also lists its node for processing.
            Update<JunkEmailActivitySchema8000>(Bookmark, JunkEmailActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<JunkEmailActivitySchema8000>(MediaRecord, JunkEmailActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            // Timeout passes through as text, so a 7.X value such as "3000" is kept as it is.
            Update<JunkEmailActivitySchema8000>(Timeout, JunkEmailActivitySchema7000.Timeout, Transformations.PassThroughValue);
            Update<JunkEmailActivitySchema8000>(LastModifiedOn, JunkEmailActivitySchema7000.LastModifiedOn, Transformations.PassThroughValue);
            Update<JunkEmailActivitySchema8000>(LastModifiedBy, JunkEmailActivitySchema7000.LastModifiedBy, Transformations.PassThroughValue);
            Update<JunkEmailActivitySchema8000>(CreatedOn, JunkEmailActivitySchema7000.CreatedOn, Transformations.PassThroughValue);
            Update<JunkEmailActivitySchema8000>(CreatedBy, JunkEmailActivitySchema7000.CreatedBy, Transformations.PassThroughValue);
            // AnnotationText is mapped last, from the 7.X field of the same name.
            Update<JunkEmailActivitySchema8000>(AnnotationText, JunkEmailActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }

    }
}
