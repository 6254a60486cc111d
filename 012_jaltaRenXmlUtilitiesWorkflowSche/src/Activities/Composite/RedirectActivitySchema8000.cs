/*
 * Converts the 7.X redirect element to its 8.X form. The constructor calls Add with this type and
 * maps each 7.X property to itself, passing values and nodes through. Bookmark is the exception
 * and goes through the 8.X bookmark-reference transformation. The empty PreProcess replaces the
 * 7.X step that rebuilt branches from 6.X children, because the 8.X branches come straight from
 * the mappings.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using System.Xml;

    /// <summary>
    /// Schema for 8.X redirect steps, with the element moved to the Elderix DynamicBranch namespace
    /// and the sap2010 presentation namespace added.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("RedirectDigitPatternCompare", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwaid", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class RedirectActivitySchema8000 : RedirectActivitySchema7000
    {
        /// <summary>
        /// There is no Remove step, so every property registered by the 7000 and 6000 constructors
        /// stays in the schema before this type's Add and Update calls.
        /// </summary>
        public RedirectActivitySchema8000()
            : base()
        {
            // Add New Properties
            this.Add<RedirectActivitySchema8000>();

            // Mapped properties
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema6000.ID, RedirectActivitySchema6000.ID, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema7000.SystemName, RedirectActivitySchema7000.SystemName, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema7000.DisplayName, RedirectActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            // Only the bookmark is rewritten between versions, using
            // Constants8X.Transformations.BookmarkReferenceTransform. The other properties copy
            // their 7.X content unchanged.
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema7000.Bookmark, RedirectActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema6000.LastModifiedOn, RedirectActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema6000.LastModifiedBy, RedirectActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema6000.CreatedOn, RedirectActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema6000.CreatedBy, RedirectActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema7000.MediaRecord, RedirectActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema7000.Timeout, RedirectActivitySchema7000.Timeout, Transformations.PassThroughValue);
            // ChildBranches uses PassThroughNodes because it can hold several digit-pattern
            // branches. NoMatchBranch uses PassThroughNode for its single subtree.
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema7000.ChildBranches, RedirectActivitySchema7000.ChildBranches, Transformations.PassThroughNodes);
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema7000.NoMatchBranch, RedirectActivitySchema7000.NoMatchBranch, Transformations.PassThroughNode);
            this.Update<RedirectActivitySchema8000>(RedirectActivitySchema7000.AnnotationText, RedirectActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Overridden as a no-op so the RedirectActivitySchema7000 step, which looks for 6.X branch
        /// children in the original node, does not run on 7.X input.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, Base.XmlProcessContext context)
        {
        }
    }
}
