/*
 * Maps the 7.X GetCallbackRequestActivity onto its 8.X form in the renamed CLR namespaces.
 * Prefixes mrwais and mrwab replace prwais and prwab, and the sap2010 presentation namespace is
 * added. After Add, the constructor registers Update calls that map each listed 7.X property onto
 * itself. Scalars, including Timeout and MediaRecord, pass as values, SuccessBranch and
 * FailureBranch pass as nodes, and Bookmark is rewritten by the 8.X bookmark-reference transform.
 * TimeoutBranch gets no mapping, though the inherited ChildrenToProcess still returns its node.
 */
using jaltaRen.Xml.Utilities.Workflow;
using System.Xml;
using Attr = jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// The element name is unchanged from 7.X. Both CLR namespaces move to the new root, and the
    /// assembly name stays the same.
    /// </summary>
    [Attr.PFXmlVersion("8.X")]
    [Attr.PFXmlName("GetCallbackRequestActivity",
                    "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attr.PFXmlNamespace("x",
                         "http://schemas.microsoft.com/winfx/2006/xaml")]
    [Attr.PFXmlNamespace("sap2010",
                         "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [Attr.PFXmlNamespace("mrwais",
                         "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [Attr.PFXmlNamespace("mrwab",
                         "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class GetCallbackRequestActivitySchema8000 : GetCallbackRequestActivitySchema7000
    {
        /// <summary>
        /// Registers this type's own properties; the mappings
        /// below still use the 7.X members.
        /// </summary>
        public GetCallbackRequestActivitySchema8000()
        {
            Add<GetCallbackRequestActivitySchema8000>();
            // ID, SystemName and DisplayName each map to the same 7.X property with their value
            // unchanged.
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.ID,
                                                              GetCallbackRequestActivitySchema7000.ID,
                                                              Transformations.PassThroughValue);
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.SystemName,
                                                              GetCallbackRequestActivitySchema7000.SystemName,
                                                              Transformations.PassThroughValue);
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.DisplayName,
                                                              GetCallbackRequestActivitySchema7000.DisplayName,
                                                              Transformations.PassThroughValue);

            // Bookmark alone is transformed rather than passed through, as in the other 8.X
            // schemas shown.
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.Bookmark,
                                                              GetCallbackRequestActivitySchema7000.Bookmark,
                                                              Constants8X.Transformations.BookmarkReferenceTransform);

            // Timeout and MediaRecord pass as values here, while FromActivitySchema8000 passes the
            // same two properties as nodes.
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.Timeout,
                                                              GetCallbackRequestActivitySchema7000.Timeout,
                                                              Transformations.PassThroughValue);
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.MediaRecord,
                                                              GetCallbackRequestActivitySchema7000.MediaRecord,
                                                              Transformations.PassThroughValue);

            // The audit fields are the Constants7X objects inherited from the 7.X class, mapped
            // onto themselves.
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.LastModifiedOn,
                                                              GetCallbackRequestActivitySchema7000.LastModifiedOn,
                                                              Transformations.PassThroughValue);
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.LastModifiedBy,
                                                              GetCallbackRequestActivitySchema7000.LastModifiedBy,
                                                              Transformations.PassThroughValue);
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.CreatedOn,
                                                              GetCallbackRequestActivitySchema7000.CreatedOn,
                                                              Transformations.PassThroughValue);
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.CreatedBy,
                                                              GetCallbackRequestActivitySchema7000.CreatedBy,
                                                              Transformations.PassThroughValue);

            // The success and failure branches are copied as nodes. TimeoutBranch is not in this
            // list.
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.SuccessBranch,
                                                              GetCallbackRequestActivitySchema7000.SuccessBranch,
                                                              Transformations.PassThroughNode);
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.FailureBranch,
                                                              GetCallbackRequestActivitySchema7000.FailureBranch,
                                                              Transformations.PassThroughNode);
            // AnnotationText is mapped last as a plain value.
            this.Update<GetCallbackRequestActivitySchema8000>(GetCallbackRequestActivitySchema7000.AnnotationText,
                                                              GetCallbackRequestActivitySchema7000.AnnotationText,
                                                              Transformations.PassThroughValue);
        }
    }
}
