/*
 * Describes the 8.X form of the ANI digit-pattern compare activity on top of the 7.X schema, with
 * changed CLR namespace strings and an added sap2010 presentation namespace. It declares no
 * properties of its own, so every property it maps is inherited from the 6.X or 7.X class. The
 * constructor calls Add for this type and then pairs each 8.X property with its earlier source.
 * Plain values pass through unchanged, Bookmark goes through BookmarkReferenceTransform, and the
 * branch containers are carried as nodes. ChildrenToProcess and PreProcess are not overridden, so
 * the 7.X versions apply.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ANIDigitPatternCompare", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwaid", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class AniActivitySchema8000 : AniActivitySchema7000
    {
        public AniActivitySchema8000()
            : base()
        {
            this.Add<AniActivitySchema8000>();
            // ID and the four audit fields are still addressed through the 6.X declarations,
            // because neither the 7.X nor the 8.X class redeclares them.
            this.Update<AniActivitySchema8000>(
                AniActivitySchema6000.ID,
                AniActivitySchema6000.ID,
                Transformations.PassThroughValue);
            // AniActivitySchema8000.SystemName and AniActivitySchema7000.SystemName resolve to the
            // same static field declared in 7.X, so source and target name one property.
            this.Update<AniActivitySchema8000>(
                AniActivitySchema8000.SystemName,
                AniActivitySchema7000.SystemName,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema8000>(
                AniActivitySchema8000.DisplayName,
                AniActivitySchema7000.DisplayName,
                Transformations.PassThroughValue);
            // Bookmark is the only mapping here whose value is not passed through unchanged; it
            // uses the 8.X bookmark reference transform.
            this.Update<AniActivitySchema8000>(
                AniActivitySchema8000.Bookmark,
                AniActivitySchema7000.Bookmark,
                Constants8X.Transformations.BookmarkReferenceTransform);

            this.Update<AniActivitySchema8000>(
                AniActivitySchema6000.LastModifiedOn,
                AniActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema8000>(
                AniActivitySchema6000.LastModifiedBy,
                AniActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema8000>(
                AniActivitySchema6000.CreatedOn,
                AniActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema8000>(
                AniActivitySchema6000.CreatedBy,
                AniActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);

            this.Update<AniActivitySchema8000>(
                AniActivitySchema8000.MediaRecord,
                AniActivitySchema7000.MediaRecord,
                Transformations.PassThroughValue);
            this.Update<AniActivitySchema8000>(
                AniActivitySchema8000.Timeout,
                AniActivitySchema7000.Timeout,
                Transformations.PassThroughValue);
            // ChildBranches uses PassThroughNodes, while NoMatchBranch below uses the single-node
            // PassThroughNode.
            this.Update<AniActivitySchema8000>(
                AniActivitySchema8000.ChildBranches,
                AniActivitySchema7000.ChildBranches,
                Transformations.PassThroughNodes);
            this.Update<AniActivitySchema8000>(
                AniActivitySchema8000.NoMatchBranch,
                AniActivitySchema7000.NoMatchBranch,
                Transformations.PassThroughNode);
            this.Update<AniActivitySchema8000>(
                AniActivitySchema8000.AnnotationText,
                AniActivitySchema7000.AnnotationText,
                Transformations.PassThroughValue);
        }
    }
}
