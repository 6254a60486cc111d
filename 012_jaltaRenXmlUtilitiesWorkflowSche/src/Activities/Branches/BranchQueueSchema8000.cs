/*
 * Defines the 8.X BranchQueue element by extending the 7.X queue-branch schema. The base
 * constructors run first; this constructor then registers the 8.X type and maps each property onto
 * itself. The property list, the transformations and their order match
 * BranchDigitPatternSchema8000 entry for entry, so the two can be compared line by line when one
 * of them changes.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
    [PFXmlVersion("8.X")]
    [PFXmlName("BranchQueue", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class BranchQueueSchema8000 : BranchQueueSchema7000
    {
        public BranchQueueSchema8000()
        {
            Add<BranchQueueSchema8000>();
            // ID is given a Guid.NewGuid() factory through PassThroughGuid, as in the 8.X
            // digit-pattern schema.
            Update<BranchQueueSchema8000>(BranchQueueSchema6000.ID, BranchQueueSchema6000.ID, Transformations.PassThroughGuid(c => Guid.NewGuid()));
            Update<BranchQueueSchema8000>(BranchQueueSchema7000.SystemName, BranchQueueSchema7000.SystemName, Transformations.PassThroughValue);
            Update<BranchQueueSchema8000>(BranchQueueSchema7000.DisplayName, BranchQueueSchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark uses the Constants8X bookmark-reference transformation. Apart from ID,
            // IsReportable, Condition and Activities, every other property here passes through as
            // a plain value.
            Update<BranchQueueSchema8000>(BranchQueueSchema7000.Bookmark, BranchQueueSchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<BranchQueueSchema8000>(BranchQueueSchema6000.LastModifiedOn, BranchQueueSchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<BranchQueueSchema8000>(BranchQueueSchema6000.CreatedOn, BranchQueueSchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<BranchQueueSchema8000>(BranchQueueSchema6000.LastModifiedBy, BranchQueueSchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<BranchQueueSchema8000>(BranchQueueSchema6000.CreatedBy, BranchQueueSchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<BranchQueueSchema8000>(BranchQueueSchema7000.Timeout, BranchQueueSchema7000.Timeout, Transformations.PassThroughValue);
            Update<BranchQueueSchema8000>(BranchQueueSchema7000.MediaRecord, BranchQueueSchema7000.MediaRecord, Transformations.PassThroughValue);
            // IsReportable goes through PassThroughBool with false as its argument, the same as in
            // the 7.X and 8.X branch-pattern mappings.
            Update<BranchQueueSchema8000>(BranchQueueSchema6000.IsReportable, BranchQueueSchema6000.IsReportable, Transformations.PassThroughBool(false));
            Update<BranchQueueSchema8000>(BranchQueueSchema6000.Condition, BranchQueueSchema6000.Condition, Transformations.PassThroughNode);
            // Activities may contain several child nodes, so it uses PassThroughNodes, whereas
            // Condition above takes a single node.
            Update<BranchQueueSchema8000>(BranchQueueSchema7000.Activities, BranchQueueSchema7000.Activities, Transformations.PassThroughNodes);
            Update<BranchQueueSchema8000>(BranchQueueSchema7000.AnnotationText, BranchQueueSchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }
}
