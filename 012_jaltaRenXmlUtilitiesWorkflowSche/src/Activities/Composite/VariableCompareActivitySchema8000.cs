/*
 * Declares the 8.X schema for the VariableCompareActivity element. It derives from
 * VariableCompareActivitySchema7000 and is marked with its namespaces, element name and version
 * through attributes. Its constructor first calls Add for its own type, then pairs each inherited
 * property with itself. Bookmark goes through
 * Constants8X.Transformations.BookmarkReferenceTransform and the rest go through pass-through
 * transforms. PreProcess has an empty body that does not call the base, so whatever the base
 * PreProcess does is skipped for this version.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
  /// <summary>
  /// Schema for Variable Compare Activity
  /// </summary>
  [
    PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"),
    PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation"),
    PFXmlNamespace("mrwaid", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities"),
    PFXmlName("VariableCompareActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities"),
    PFXmlVersion("8.X")
  ]
  public class VariableCompareActivitySchema8000 : VariableCompareActivitySchema7000
  {
    public VariableCompareActivitySchema8000()
    {
      // Unlike the queue and schedule 8.X schemas, this constructor calls Add for its own type
      // before any Update call, so the Update calls follow the registration.
      Add<VariableCompareActivitySchema8000>();

      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema6000.ID, VariableCompareActivitySchema6000.ID, Transformations.PassThroughValue);
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema7000.SystemName, VariableCompareActivitySchema7000.SystemName, Transformations.PassThroughValue);
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema7000.DisplayName, VariableCompareActivitySchema7000.DisplayName, Transformations.PassThroughValue);
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema7000.Bookmark, VariableCompareActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
      // Timeout and MediaRecord use PassThroughNode here, while the queue and schedule 8.X schemas
      // pass them with PassThroughValue.
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema7000.Timeout, VariableCompareActivitySchema7000.Timeout, Transformations.PassThroughNode);
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema7000.MediaRecord, VariableCompareActivitySchema7000.MediaRecord, Transformations.PassThroughNode);
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema6000.LastModifiedOn, VariableCompareActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema6000.LastModifiedBy, VariableCompareActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema6000.CreatedOn, VariableCompareActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema6000.CreatedBy, VariableCompareActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
      // ChildBranches takes the plural PassThroughNodes, while NoMatchBranch takes the single-node
      // PassThroughNode.
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema7000.ChildBranches, VariableCompareActivitySchema7000.ChildBranches, Transformations.PassThroughNodes);
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema7000.NoMatchBranch, VariableCompareActivitySchema7000.NoMatchBranch, Transformations.PassThroughNode);
      Update<VariableCompareActivitySchema8000>(VariableCompareActivitySchema7000.AnnotationText, VariableCompareActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
    }

    /// <summary>
    /// No base call, so no branch children are copied from the original node during this step for
    /// 8.X.
    /// </summary>
    public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
    {
      // do nothing.
    }
  }
}
