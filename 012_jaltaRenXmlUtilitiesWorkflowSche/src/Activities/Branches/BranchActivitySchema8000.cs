/*
 * Describes the 8.X form of the Branch activity by building on the 7000 schema. The base
 * constructor runs first, so the properties it declares exist before this constructor registers
 * its own type and redefines each one for the new version. Every Update maps a property onto
 * itself and pairs it with a transformation. That transformation passes the value or node through,
 * supplies a boolean default, regenerates an identifier, or rewrites a bookmark reference.
 */
using System.Xml.Linq;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
    /// <summary>
    /// The element name's namespace and the mrwab prefix use the same CLR namespace string.
    /// </summary>
    [PFXmlVersion("8.X"),
     PFXmlName("Branch", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities"),
     PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"),
     PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation"),
     PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class BranchActivitySchema8000 : BranchActivitySchema7000
    {
        public BranchActivitySchema8000() : base()
        {
            this.Add<BranchActivitySchema8000>();

            // ID is the only property given a factory: it yields a fresh Guid each time it is
            // invoked, where the other scalar values use a plain pass-through.
            this.Update<BranchActivitySchema8000>(ID, ID, Transformations.PassThroughGuid(c => System.Guid.NewGuid()));
            this.Update<BranchActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            this.Update<BranchActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark uses the 8.X-specific transform from Constants8X rather than one from the
            // general Transformations set.
            this.Update<BranchActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<BranchActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            this.Update<BranchActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            this.Update<BranchActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            this.Update<BranchActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            // The bool argument differs per flag: true for EnableValidationRule, false for
            // ContinuouslyExecute and IsReportable.
            this.Update<BranchActivitySchema8000>(EnableValidationRule, EnableValidationRule, Transformations.PassThroughBool(true));
            this.Update<BranchActivitySchema8000>(ContinuouslyExecute, ContinuouslyExecute, Transformations.PassThroughBool(false));
            this.Update<BranchActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            this.Update<BranchActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            this.Update<BranchActivitySchema8000>(IsReportable, IsReportable, Transformations.PassThroughBool(false));
            // Condition is carried as a single node and Activities as a node collection, so both
            // move as markup rather than as plain values.
            this.Update<BranchActivitySchema8000>(Condition, Condition, Transformations.PassThroughNode);
            this.Update<BranchActivitySchema8000>(Activities, Activities, Transformations.PassThroughNodes);
            this.Update<BranchActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);

        }
    }
}
