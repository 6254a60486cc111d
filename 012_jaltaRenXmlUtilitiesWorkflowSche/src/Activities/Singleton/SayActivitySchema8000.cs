/*
 * Defines the 8.X say activity as a subclass of the 7.X schema, reusing its static fields and
 * ChildrenToProcess. Its attributes keep the element name and assembly and move the clr-namespace
 * to a different root. They also rename prwais and prwab to mrwais and mrwab and add sap2010,
 * matching the 8.X no-reply email schema. The constructor runs after the 7.X one, adds this type,
 * then maps all twelve inherited properties onto themselves.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("SayActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SayActivitySchema8000
        : SayActivitySchema7000
    {
        public SayActivitySchema8000()
        {
            // Add comes before the Update calls, in the same order as in the other 8.X schemas.
            this.Add<SayActivitySchema8000>();
            this.Update<SayActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            this.Update<SayActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            this.Update<SayActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Only Bookmark is rewritten, through
            // Constants8X.Transformations.BookmarkReferenceTransform; the rest use
            // PassThroughValue.
            this.Update<SayActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<SayActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            this.Update<SayActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            // Message, the one field the no-reply email schema lacks, is passed through like the
            // others.
            this.Update<SayActivitySchema8000>(Message, Message, Transformations.PassThroughValue);
            this.Update<SayActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            this.Update<SayActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            this.Update<SayActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            this.Update<SayActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            this.Update<SayActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
