/*
 * Defines the 8.X no-reply email activity as a subclass of the 7.X schema, so it inherits the
 * static property fields and ChildrenToProcess. Its attributes keep the element name and assembly
 * but point the clr-namespace at a different root. They also rename the prefixes prwais and prwab
 * to mrwais and mrwab and add the sap2010 presentation namespace. The constructor runs after the
 * 7.X one, adds this type, and maps each inherited property onto itself.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("NoReplyEmailActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class NoReplyEmailActivitySchema8000
        : NoReplyEmailActivitySchema7000
    {
        public NoReplyEmailActivitySchema8000()
        {
            this.Add<NoReplyEmailActivitySchema8000>();
            // Each Update names the same field twice, because the 8.X element keeps the 7.X
            // property set; only the transformation can differ.
            this.Update<NoReplyEmailActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            this.Update<NoReplyEmailActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            this.Update<NoReplyEmailActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark is the one property here that is not passed through; it goes through
            // Constants8X.Transformations.BookmarkReferenceTransform.
            this.Update<NoReplyEmailActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<NoReplyEmailActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            this.Update<NoReplyEmailActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            this.Update<NoReplyEmailActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            this.Update<NoReplyEmailActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            this.Update<NoReplyEmailActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            this.Update<NoReplyEmailActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            this.Update<NoReplyEmailActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
