/*
 * Maps the 7.X hunt group to the 8.X element, whose element name and prefixes move to the Elderix
 * namespace and add sap2010. It keeps the properties of the 7.X schema, calls Add for this class,
 * and then registers Update pairs in which each property maps onto itself. Most go through
 * PassThroughValue. The bookmark uses BookmarkReferenceTransform, the branch properties use node
 * transforms, and PreProcess is overridden to do nothing.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlName("HuntGroupDigitPatternCompare", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwaid", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class HuntGroupActivitySchema8000 : HuntGroupActivitySchema7000
    {
        public HuntGroupActivitySchema8000()
        {
            Add<HuntGroupActivitySchema8000>();
            //update classes since they have changed in 8-X
            Update<HuntGroupActivitySchema8000>(HuntGroupActivitySchema6000.ID, HuntGroupActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark is the one value here that goes through
            // Constants8X.Transformations.BookmarkReferenceTransform rather than a plain
            // pass-through.
            Update<HuntGroupActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<HuntGroupActivitySchema8000>(HuntGroupActivitySchema6000.LastModifiedOn, HuntGroupActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema8000>(HuntGroupActivitySchema6000.LastModifiedBy, HuntGroupActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema8000>(HuntGroupActivitySchema6000.CreatedOn, HuntGroupActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema8000>(HuntGroupActivitySchema6000.CreatedBy, HuntGroupActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            // ChildBranches is paired with PassThroughNodes and NoMatchBranch with
            // PassThroughNode, the plural and singular node transforms.
            Update<HuntGroupActivitySchema8000>(ChildBranches, ChildBranches, Transformations.PassThroughNodes);
            Update<HuntGroupActivitySchema8000>(NoMatchBranch, NoMatchBranch, Transformations.PassThroughNode);
            Update<HuntGroupActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }

        /// <summary>
        /// The empty override replaces the 7.X PreProcess, so no branch nodes are copied from the
        /// original into ChildBranches or NoMatchBranch here. Those properties travel only through
        /// the node transforms registered above.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
        }
    }
}
