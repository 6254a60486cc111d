/*
 * Describes one queue activity element in three versions, 6.X, 7.X and 8.X. Each version is a
 * schema class that derives from the previous one and carries its namespaces, element name and
 * version in attributes. C# runs base constructors first, so the 6.X property set is built first.
 * Then the 7.X constructor removes the 6.X properties listed in
 * Constants7X.Properties.RemovedIn7X, adds its own and pairs the renamed ones, and the 8.X
 * constructor makes its Update calls last. At processing time the 7.X ChildrenToProcess and
 * PreProcess reach branch nodes through the XmlProperty indexers, while the 8.X PreProcess does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
  /// <summary>
  /// Schema for Queue Activity
  /// </summary>
  [
    PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"),
    PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation"),
    PFXmlNamespace("mrwaid", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities"),
    PFXmlName("QueueActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities"),
    PFXmlVersion("8.X")
  ]
  public class QueueConditionActivitySchema8000 : QueueConditionActivitySchema7000
  {
    public QueueConditionActivitySchema8000()
    {
      // Every Update call in this constructor passes the same property as its first and second
      // argument, so no property is renamed from 7.X to 8.X. The ID and audit fields are reached
      // through QueueConditionActivitySchema6000, the rest through
      // QueueConditionActivitySchema7000.
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema6000.ID, QueueConditionActivitySchema6000.ID,
        Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema7000.SystemName,
        QueueConditionActivitySchema7000.SystemName, Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema7000.DisplayName,
        QueueConditionActivitySchema7000.DisplayName, Transformations.PassThroughValue);
      // Bookmark is the one property here that gets a transform other than a pass-through:
      // Constants8X.Transformations.BookmarkReferenceTransform.
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema7000.Bookmark,
        QueueConditionActivitySchema7000.Bookmark,
        Constants8X.Transformations.BookmarkReferenceTransform);
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema6000.LastModifiedOn,
        QueueConditionActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema6000.LastModifiedBy,
        QueueConditionActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema6000.CreatedOn,
        QueueConditionActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema6000.CreatedBy,
        QueueConditionActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema7000.MediaRecord,
        QueueConditionActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema7000.Timeout,
        QueueConditionActivitySchema7000.Timeout, Transformations.PassThroughValue);
      // ChildBranches takes the plural PassThroughNodes, which matches the many branch nodes the
      // 7.X PreProcess appends under it. NoMatchBranch takes PassThroughNode, because that
      // PreProcess fills it with at most one fault branch.
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema7000.ChildBranches,
        QueueConditionActivitySchema7000.ChildBranches, Transformations.PassThroughNodes);
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema7000.NoMatchBranch,
        QueueConditionActivitySchema7000.NoMatchBranch, Transformations.PassThroughNode);
      Update<QueueConditionActivitySchema8000>(QueueConditionActivitySchema7000.AnnotationText,
        QueueConditionActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
    }

    /// <summary>
    /// Overrides the 7.X PreProcess without calling it, so for 8.X no branch children are cloned
    /// from the original node into the processed one.
    /// </summary>
    public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
    {
      // do nothing.
    }
  }

  /// <summary>
  /// Schema for Queue Activity
  /// </summary>
  [
    PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"),
    PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities"),
    PFXmlName("QueueActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities"),
    PFXmlVersion("7.X")
  ]
  public class QueueConditionActivitySchema7000 : QueueConditionActivitySchema6000
  {
    /// <summary>
    /// ChildrenToProcess and PreProcess index these properties with a node, as in
    /// ChildBranches[processed], and use the result as an XmlNode. The 8.X schema refers back to
    /// them through this class.
    /// </summary>
    public static XmlProperty SystemName = Constants7X.Properties.SystemName;
    public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
    public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
    public static XmlProperty Timeout = Constants7X.Properties.Timeout;
    public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
    public static XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;
    public static XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;
    public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

    public QueueConditionActivitySchema7000()
    {
      // The 6.X constructor has already run at this point, so this filter works on its registered
      // properties. It removes only those 6.X static properties that also appear in
      // Constants7X.Properties.RemovedIn7X.
      Remove<QueueConditionActivitySchema7000>(XmlProperty.GetStaticXmlProperties<QueueConditionActivitySchema6000>(this)
          .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));

      // Removal happens before this Add, so the 7.X properties are added to whatever 6.X
      // properties remain.
      Add<QueueConditionActivitySchema7000>(XmlProperty.GetStaticXmlProperties<QueueConditionActivitySchema7000>(this));

      Update<QueueConditionActivitySchema7000>(QueueConditionActivitySchema6000.ID, QueueConditionActivitySchema6000.ID, Transformations.PassThroughValue);
      // SystemName is paired with the 6.X Name and DisplayName with the 6.X FriendlyName. These
      // are the only pairs in this constructor whose two properties differ.
      Update<QueueConditionActivitySchema7000>(SystemName, QueueConditionActivitySchema6000.Name, Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema7000>(DisplayName, QueueConditionActivitySchema6000.FriendlyName, Transformations.PassThroughValue);

      Update<QueueConditionActivitySchema7000>(QueueConditionActivitySchema6000.LastModifiedOn, QueueConditionActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema7000>(QueueConditionActivitySchema6000.LastModifiedBy, QueueConditionActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema7000>(QueueConditionActivitySchema6000.CreatedOn, QueueConditionActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
      Update<QueueConditionActivitySchema7000>(QueueConditionActivitySchema6000.CreatedBy, QueueConditionActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
    }

    /// <summary>
    /// Extends the base list with the Bookmark, ChildBranches and NoMatchBranch nodes of the
    /// converted element. Union also drops any node the base list already holds, so each node
    /// appears at most once.
    /// </summary>
    public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
    {
      return base.ChildrenToProcess(converted, context)
          .Union(new List<XmlNode> { Bookmark[converted], ChildBranches[converted], NoMatchBranch[converted] });
    }

    public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
    {
      // Groups the original element's children by schema type and keys the groups by that type, so
      // each branch kind can be looked up directly.
      Dictionary<Type, IGrouping<Type, XmlNode>> childNodeData = WorkflowXmlServices.GroupBySchemaType(original.ChildNodes.OfType<XmlNode>()).ToDictionary(g => g.Key);

      if (childNodeData.ContainsKey(typeof(BranchQueueSchema6000)))
      {
        // Each BranchQueueSchema6000 child is deep-cloned and then appended, in its original
        // order, under ChildBranches. Appending the node itself would move it out of the original
        // tree, since AppendChild detaches a node from its current parent.
        foreach (XmlNode node in childNodeData[typeof(BranchQueueSchema6000)])
        {
          ChildBranches[processed].AppendChild(node.CloneNode(true));
        }
      }
      if (childNodeData.ContainsKey(typeof(FaultBranchSchema6000)))
      {
        // Only the first FaultBranchSchema6000 child is copied. It goes under the first child of
        // the NoMatchBranch node, not under that node itself, and any further fault branches are
        // not copied.
        NoMatchBranch[processed].FirstChild.AppendChild(childNodeData[typeof(FaultBranchSchema6000)].First().CloneNode(true));
      }
    }
  }

  /// <summary>
  /// Schema for Queue Activity
  /// </summary>
  [
    PFXmlNamespace("vcm", "clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow"),
    PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"),
    PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities"),
    PFXmlName("ActivityDecisionQueue", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities"),
    PFXmlVersion("6.X")
  ]
  public class QueueConditionActivitySchema6000 : PFXmlSchema
  {
    /// <summary>
    /// The 7.X constructor collects these through
    /// GetStaticXmlProperties&lt;QueueConditionActivitySchema6000&gt; and removes the ones listed
    /// in RemovedIn7X. Description and IsDirty are not named in any Update call of the derived
    /// classes.
    /// </summary>
    public static XmlProperty ID = Constants6X.Properties.ID;
    public static XmlProperty Name = Constants6X.Properties.Name;
    public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
    public static XmlProperty Description = Constants6X.Properties.Description;
    public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
    public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
    public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
    public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
    public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

    public QueueConditionActivitySchema6000()
    {
      // Runs before any derived constructor, so the 6.X properties are already in place when the
      // 7.X constructor filters them.
      Add<QueueConditionActivitySchema6000>();
    }
  }
}
