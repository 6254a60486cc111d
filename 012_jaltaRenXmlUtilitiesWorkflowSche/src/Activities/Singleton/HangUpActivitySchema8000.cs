/*
 * Carries a 7.X HangUpActivity into the 8.X element under the Elderix namespaces plus sap2010. It
 * declares no properties. The constructor re-registers each conversion, passing values through
 * except Bookmark, which goes through the 8.X bookmark reference transform. ChildrenToProcess is
 * inherited, so the converted Bookmark node is still processed.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("HangUpActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class HangUpActivitySchema8000
        : HangUpActivitySchema7000
    {
        public HangUpActivitySchema8000()
        {
            // Runs after the 7.X constructor, so the property set is the one that constructor
            // built. Each Update here reads the 7.X property of the same name.
            this.Update<HangUpActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Rewritten by Constants8X.Transformations.BookmarkReferenceTransform rather than
            // copied.
            this.Update<HangUpActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<HangUpActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            this.Update<HangUpActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            // MediaRecord and AnnotationText, declared in 7.X, are first given an Update in this
            // class.
            this.Update<HangUpActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
