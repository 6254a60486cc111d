/*
 * Defines the 8.X overflow activity as a subclass of the 7.X schema, inheriting its static fields
 * and ChildrenToProcess. The attributes move the clr-namespace to a different root under the same
 * assembly, rename the prefix prwais to mrwais and add sap2010. Like its 7.X base, it declares no
 * prwab or mrwab prefix. After the 7.X constructor runs, this one adds the type and maps all
 * eleven inherited properties onto themselves.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("OverflowActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class OverflowActivitySchema8000
        : OverflowActivitySchema7000
    {
        public OverflowActivitySchema8000()
        {
            this.Add<OverflowActivitySchema8000>();
            // Source and target are the same inherited field in each call, so values carry over as
            // they are unless the transformation changes them.
            this.Update<OverflowActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            this.Update<OverflowActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            this.Update<OverflowActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark alone uses Constants8X.Transformations.BookmarkReferenceTransform instead
            // of PassThroughValue.
            this.Update<OverflowActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<OverflowActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            this.Update<OverflowActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            this.Update<OverflowActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            this.Update<OverflowActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            this.Update<OverflowActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            this.Update<OverflowActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            this.Update<OverflowActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
