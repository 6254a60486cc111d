/*
 * Defines the 8.X schema of the ToActivity element on top of ToActivitySchema7000. It adds its own
 * properties and then maps each listed 7.X property onto itself with a transformation. Because the
 * constructor body runs after the base constructor, these mappings are applied after whatever the
 * 7.X level set up.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;
using Constants8X = jaltaRen.Xml.Utilities.Workflow.Schemas.Constants8X;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
  /// <summary>
  /// The schema is registered for version 8.X with the mrwaid prefix and the sap2010 presentation
  /// namespace.
  /// </summary>
  [PFXmlVersion("8.X")]
  [PFXmlName("ToActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
  [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
  [PFXmlNamespace("mrwaid", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  public class ToActivitySchema8000 : ToActivitySchema7000
  {
    public ToActivitySchema8000() : base()
    {
      this.Add<ToActivitySchema8000>();

      this.Update<ToActivitySchema8000>(ToActivitySchema7000.ID, ToActivitySchema7000.ID, Transformations.PassThroughValue);
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.SystemName, ToActivitySchema7000.SystemName, Transformations.PassThroughValue);
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.DisplayName, ToActivitySchema7000.DisplayName, Transformations.PassThroughValue);
      // Bookmark is the only property that is rewritten, through the 8.X
      // BookmarkReferenceTransform; the other lines carry the 7.X content over.
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.Bookmark, ToActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
      // Timeout and MediaRecord go through PassThroughNode here, whereas the 8.X system
      // mode-of-operation schema passes the same properties by value.
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.Timeout, ToActivitySchema7000.Timeout, Transformations.PassThroughNode);
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.MediaRecord, ToActivitySchema7000.MediaRecord, Transformations.PassThroughNode);
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.LastModifiedOn, ToActivitySchema7000.LastModifiedOn, Transformations.PassThroughValue);
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.LastModifiedBy, ToActivitySchema7000.LastModifiedBy, Transformations.PassThroughValue);
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.CreatedOn, ToActivitySchema7000.CreatedOn, Transformations.PassThroughValue);
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.CreatedBy, ToActivitySchema7000.CreatedBy, Transformations.PassThroughValue);
      // ChildBranches is the only property that uses the plural PassThroughNodes, while
      // NoMatchBranch uses the single-node form.
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.ChildBranches, ToActivitySchema7000.ChildBranches, Transformations.PassThroughNodes);
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.NoMatchBranch, ToActivitySchema7000.NoMatchBranch, Transformations.PassThroughNode);
      this.Update<ToActivitySchema8000>(ToActivitySchema7000.AnnotationText, ToActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
    }
  }
}
