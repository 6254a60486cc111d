/*
 * Maps the 7.X HoldStateActivity onto its 8.X form. Its CLR namespaces move to the new root with
 * the mrwais and mrwab prefixes, and the sap2010 presentation namespace is added. The constructor
 * adds this type and registers one Update per inherited 7.X property, each mapped onto itself.
 * Scalars pass as values, the success and failure branches pass as nodes, and Bookmark goes
 * through the 8.X bookmark-reference transform. Child traversal comes from the inherited
 * ChildrenToProcess.
 */
using jaltaRen.Xml.Utilities.Workflow;
using System.Xml;
using Attr = jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// Only the namespaces change from 7.X; the element name and the assembly name stay the same.
    /// </summary>
    [Attr.PFXmlVersion("8.X")]
    [Attr.PFXmlName("HoldStateActivity", 
                    "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attr.PFXmlNamespace("x",
                         "http://schemas.microsoft.com/winfx/2006/xaml")]
    [Attr.PFXmlNamespace("sap2010",
                         "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [Attr.PFXmlNamespace("mrwais",
                         "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attr.PFXmlNamespace("mrwab",
                         "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class HoldStateActivitySchema8000 : HoldStateActivitySchema7000
    {
        public HoldStateActivitySchema8000()
        {
            // No fields are declared here, so every mapping below names the inherited 7.X statics
            // on both sides.
            this.Add<HoldStateActivitySchema8000>();
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.ID,
                                                     HoldStateActivitySchema7000.ID,
                                                     Transformations.PassThroughValue);
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.SystemName,
                                                     HoldStateActivitySchema7000.SystemName,
                                                     Transformations.PassThroughValue);
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.DisplayName,
                                                     HoldStateActivitySchema7000.DisplayName,
                                                     Transformations.PassThroughValue);

            // Bookmark is rewritten by Constants8X.Transformations.BookmarkReferenceTransform
            // instead of being copied.
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.Bookmark,
                                                     HoldStateActivitySchema7000.Bookmark,
                                                     Constants8X.Transformations.BookmarkReferenceTransform);

            // The audit fields are the Constants6X objects inherited through
            // HoldStateActivitySchema7000.
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.LastModifiedOn,
                                                     HoldStateActivitySchema7000.LastModifiedOn,
                                                     Transformations.PassThroughValue);
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.LastModifiedBy,
                                                     HoldStateActivitySchema7000.LastModifiedBy,
                                                     Transformations.PassThroughValue);
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.CreatedOn,
                                                     HoldStateActivitySchema7000.CreatedOn,
                                                     Transformations.PassThroughValue);
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.CreatedBy,
                                                     HoldStateActivitySchema7000.CreatedBy,
                                                     Transformations.PassThroughValue);
            // MediaRecord and Timeout pass as values here, matching
            // GetCallbackRequestActivitySchema8000 but not FromActivitySchema8000.
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.MediaRecord,
                                                     HoldStateActivitySchema7000.MediaRecord,
                                                     Transformations.PassThroughValue);
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.Timeout,
                                                     HoldStateActivitySchema7000.Timeout,
                                                     Transformations.PassThroughValue);

            // Both branch containers are copied as whole nodes, so their child activities travel
            // with them.
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.SuccessBranch,
                                                     HoldStateActivitySchema7000.SuccessBranch,
                                                     Transformations.PassThroughNode);
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.FailureBranch,
                                                     HoldStateActivitySchema7000.FailureBranch,
                                                     Transformations.PassThroughNode);

            // AnnotationText passes through as a plain value.
            this.Update<HoldStateActivitySchema8000>(HoldStateActivitySchema7000.AnnotationText,
                                                     HoldStateActivitySchema7000.AnnotationText,
                                                     Transformations.PassThroughValue);
        }
    }
}
