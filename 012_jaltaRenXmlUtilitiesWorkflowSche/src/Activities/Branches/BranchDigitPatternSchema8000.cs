/*
 * Defines the 8.X BranchPattern element on top of the 7.X schema. The base constructors run first,
 * so the 7.X removals and mappings are already in place when this constructor registers the 8.X
 * type and maps each property onto itself with a transformation. PreProcess, ChildrenToProcess and
 * ConvertObsolete are inherited unchanged. Compared with 7.X, the element's CLR namespace differs
 * and the sap2010 presentation namespace is added.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
    [PFXmlVersion("8.X")]
    [PFXmlName("BranchPattern", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class BranchDigitPatternSchema8000 : BranchDigitPatternSchema7000
    {
        public BranchDigitPatternSchema8000()
        {
            // There are no Remove calls here, so the 8.X property set is the same as the 7.X one.
            Add<BranchDigitPatternSchema8000>();
            // Unlike 7.X, ID goes through PassThroughGuid with a factory that returns
            // Guid.NewGuid(), so a fresh Guid is available wherever the transformation calls it.
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema6000.ID, BranchDigitPatternSchema6000.ID, Transformations.PassThroughGuid(c => Guid.NewGuid()));
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema7000.SystemName, BranchDigitPatternSchema7000.SystemName, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema7000.DisplayName, BranchDigitPatternSchema7000.DisplayName, Transformations.PassThroughValue);
            // Bookmark is the only property whose transformation comes from Constants8X rather
            // than the plain pass-through helpers.
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema7000.Bookmark, BranchDigitPatternSchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema6000.LastModifiedOn, BranchDigitPatternSchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema6000.CreatedOn, BranchDigitPatternSchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema6000.LastModifiedBy, BranchDigitPatternSchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema6000.CreatedBy, BranchDigitPatternSchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema7000.Timeout, BranchDigitPatternSchema7000.Timeout, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema7000.MediaRecord, BranchDigitPatternSchema7000.MediaRecord, Transformations.PassThroughValue);
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema6000.IsReportable, BranchDigitPatternSchema6000.IsReportable, Transformations.PassThroughBool(false));
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema6000.Condition, BranchDigitPatternSchema6000.Condition, Transformations.PassThroughNode);
            // Activities can hold several children, so it uses PassThroughNodes, while Condition
            // uses the single-node PassThroughNode.
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema7000.Activities, BranchDigitPatternSchema7000.Activities, Transformations.PassThroughNodes);
            Update<BranchDigitPatternSchema8000>(BranchDigitPatternSchema7000.AnnotationText, BranchDigitPatternSchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }
}
