/*
 * Maps the 7.X FromActivity onto its 8.X form, which uses a different CLR namespace and adds the
 * sap2010 presentation namespace. The constructor adds this type and then registers one Update for
 * each inherited 7.X property, mapping that property onto itself. Plain values pass through as
 * values. Timeout, MediaRecord and NoMatchBranch pass through as single nodes and ChildBranches as
 * a node set. Bookmark goes through the 8.X bookmark-reference transform. Traversal of child nodes
 * comes from the inherited ChildrenToProcess.
 */
using jaltaRen.Xml.Utilities.Workflow;
using System.Xml;
using Attr = jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// The element name stays FromActivity. Only the CLR namespace and the prefix change, with
    /// mrwaid replacing prwaid, and the assembly name stays the same.
    /// </summary>
    [Attr.PFXmlVersion("8.X")]
    [Attr.PFXmlName("FromActivity",
                    "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attr.PFXmlNamespace("x",
                         "http://schemas.microsoft.com/winfx/2006/xaml")]
    [Attr.PFXmlNamespace("sap2010",
                         "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [Attr.PFXmlNamespace("mrwaid",
                         "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class FromActivitySchema8000 : FromActivitySchema7000
    {
        public FromActivitySchema8000()
        {
            // No new fields are declared here, so every Update below names the inherited 7.X
            // statics on both sides.
            this.Add<FromActivitySchema8000>();

            this.Update<FromActivitySchema8000>(FromActivitySchema7000.ID,
                                                FromActivitySchema7000.ID,
                                                Transformations.PassThroughValue);

            this.Update<FromActivitySchema8000>(FromActivitySchema7000.SystemName,
                                                FromActivitySchema7000.SystemName,
                                                Transformations.PassThroughValue);

            this.Update<FromActivitySchema8000>(FromActivitySchema7000.DisplayName,
                                                FromActivitySchema7000.DisplayName,
                                                Transformations.PassThroughValue);

            // Bookmark is the only property here that is not passed through;
            // Constants8X.Transformations.BookmarkReferenceTransform rewrites it.
            this.Update<FromActivitySchema8000>(FromActivitySchema7000.Bookmark,
                                                FromActivitySchema7000.Bookmark,
                                                Constants8X.Transformations.BookmarkReferenceTransform);

            // Timeout and MediaRecord pass as whole nodes here, whereas the GetCallbackRequest and
            // HoldState 8.X schemas pass these same properties as values.
            this.Update<FromActivitySchema8000>(FromActivitySchema7000.Timeout,
                                                FromActivitySchema7000.Timeout,
                                                Transformations.PassThroughNode);

            this.Update<FromActivitySchema8000>(FromActivitySchema7000.MediaRecord,
                                                FromActivitySchema7000.MediaRecord,
                                                Transformations.PassThroughNode);

            this.Update<FromActivitySchema8000>(FromActivitySchema7000.LastModifiedOn,
                                                FromActivitySchema7000.LastModifiedOn,
                                                Transformations.PassThroughValue);

            this.Update<FromActivitySchema8000>(FromActivitySchema7000.LastModifiedBy,
                                                FromActivitySchema7000.LastModifiedBy,
                                                Transformations.PassThroughValue);

            this.Update<FromActivitySchema8000>(FromActivitySchema7000.CreatedOn,
                                                FromActivitySchema7000.CreatedOn,
                                                Transformations.PassThroughValue);

            this.Update<FromActivitySchema8000>(FromActivitySchema7000.CreatedBy,
                                                FromActivitySchema7000.CreatedBy,
                                                Transformations.PassThroughValue);

            // ChildBranches is the only mapping that uses PassThroughNodes. In the 7.X DNIS schema
            // this container receives every digit-pattern branch, while NoMatchBranch receives at
            // most one.
            this.Update<FromActivitySchema8000>(FromActivitySchema7000.ChildBranches,
                                                FromActivitySchema7000.ChildBranches,
                                                Transformations.PassThroughNodes);

            this.Update<FromActivitySchema8000>(FromActivitySchema7000.NoMatchBranch,
                                                FromActivitySchema7000.NoMatchBranch,
                                                Transformations.PassThroughNode);

            // AnnotationText is mapped here, although the 7.X DNIS schema registers no mapping for
            // it.
            this.Update<FromActivitySchema8000>(FromActivitySchema7000.AnnotationText,
                                                FromActivitySchema7000.AnnotationText,
                                                Transformations.PassThroughValue);
        }
    }
}
