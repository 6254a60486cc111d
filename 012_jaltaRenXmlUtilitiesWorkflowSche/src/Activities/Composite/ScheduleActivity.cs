/*
 * Describes a schedule activity element in versions 6.X, 7.X and 8.X, as a chain of schema classes
 * in which each version derives from the one before. The base constructors run first: 6.X
 * registers its static properties, and 7.X strips those in Constants7X.Properties.RemovedIn7X,
 * adds its own and maps Name and FriendlyName to SystemName and DisplayName. 8.X then pairs each
 * property with itself. During processing the 7.X PreProcess copies BranchScheduleSchema6000 and
 * fault branch children into the processed node, and the 8.X override turns that copying off.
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
  /// Schema for Schedule Activity
  /// </summary>
  [
    PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"),
    PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation"),
    PFXmlNamespace("mrwaid", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities"),
    PFXmlName("ScheduleActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities"),
    PFXmlVersion("8.X")
  ]
  public class ScheduleActivitySchema8000 : ScheduleActivitySchema7000
  {
    public ScheduleActivitySchema8000()
    {
      // Each call here passes one property as both arguments, so the 8.X step keeps the 7.X
      // property names. Most calls use Transformations.PassThroughValue.
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema6000.ID, ScheduleActivitySchema6000.ID, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema7000.SystemName, ScheduleActivitySchema7000.SystemName, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema7000.DisplayName, ScheduleActivitySchema7000.DisplayName, Transformations.PassThroughValue);
      // Bookmark alone is mapped through Constants8X.Transformations.BookmarkReferenceTransform
      // rather than a pass-through transform.
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema7000.Bookmark, ScheduleActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema6000.LastModifiedOn, ScheduleActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema6000.LastModifiedBy, ScheduleActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema6000.CreatedOn, ScheduleActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema6000.CreatedBy, ScheduleActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema7000.MediaRecord, ScheduleActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema7000.Timeout, ScheduleActivitySchema7000.Timeout, Transformations.PassThroughValue);
      // ChildBranches uses PassThroughNodes because the 7.X PreProcess may append several schedule
      // branches under it. NoMatchBranch uses PassThroughNode because it receives at most one
      // fault branch.
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema7000.ChildBranches, ScheduleActivitySchema7000.ChildBranches, Transformations.PassThroughNodes);
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema7000.NoMatchBranch, ScheduleActivitySchema7000.NoMatchBranch, Transformations.PassThroughNode);
      Update<ScheduleActivitySchema8000>(ScheduleActivitySchema7000.AnnotationText, ScheduleActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
    }

    /// <summary>
    /// Has an empty body and does not call the 7.X PreProcess, so branch children of the original
    /// node are not cloned for 8.X.
    /// </summary>
    public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
    {
      // do nothing.
    }
  }

  /// <summary>
  /// Schema for Schedule Activity
  /// </summary>
  [
    PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"),
    PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities"),
    PFXmlName("ScheduleActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities"),
    PFXmlVersion("7.X")
  ]
  public class ScheduleActivitySchema7000 : ScheduleActivitySchema6000
  {
    /// <summary>
    /// PreProcess and ChildrenToProcess index these with an XmlNode, as in
    /// NoMatchBranch[processed], to reach the matching node of that element.
    /// </summary>
    public static XmlProperty SystemName = Constants7X.Properties.SystemName;
    public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
    public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
    public static XmlProperty Timeout = Constants7X.Properties.Timeout;
    public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
    public static XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;
    public static XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;
    public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

    public ScheduleActivitySchema7000()
    {
      // Runs after the 6.X constructor has registered its properties. It removes only the 6.X
      // static properties that Constants7X.Properties.RemovedIn7X also contains.
      Remove<ScheduleActivitySchema7000>(XmlProperty.GetStaticXmlProperties<ScheduleActivitySchema6000>(this)
          .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));

      // Adds the properties GetStaticXmlProperties returns for the 7.X type, after the removal
      // above.
      Add<ScheduleActivitySchema7000>(XmlProperty.GetStaticXmlProperties<ScheduleActivitySchema7000>(this));

      Update<ScheduleActivitySchema7000>(ScheduleActivitySchema6000.ID, ScheduleActivitySchema6000.ID, Transformations.PassThroughValue);
      // Renames between versions: the 6.X Name becomes SystemName and FriendlyName becomes
      // DisplayName. ID and the audit fields keep the same property on both sides.
      Update<ScheduleActivitySchema7000>(SystemName, ScheduleActivitySchema6000.Name, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema7000>(DisplayName, ScheduleActivitySchema6000.FriendlyName, Transformations.PassThroughValue);

      Update<ScheduleActivitySchema7000>(ScheduleActivitySchema6000.LastModifiedOn, ScheduleActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema7000>(ScheduleActivitySchema6000.LastModifiedBy, ScheduleActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema7000>(ScheduleActivitySchema6000.CreatedOn, ScheduleActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
      Update<ScheduleActivitySchema7000>(ScheduleActivitySchema6000.CreatedBy, ScheduleActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
    }

    public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
    {
      // Adds the Bookmark, ChildBranches and NoMatchBranch nodes to the base list. Union keeps
      // each node once if the base list already returns it.
      return base.ChildrenToProcess(converted, context)
          .Union(new List<XmlNode> { Bookmark[converted], ChildBranches[converted], NoMatchBranch[converted] });
    }

    public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
    {
      // Builds a lookup from schema type to the original element's children of that type.
      Dictionary<Type, IGrouping<Type, XmlNode>> childNodeData = WorkflowXmlServices.GroupBySchemaType(original.ChildNodes.OfType<XmlNode>()).ToDictionary(g => g.Key);

      if (childNodeData.ContainsKey(typeof(BranchScheduleSchema6000)))
      {
        foreach (XmlNode node in childNodeData[typeof(BranchScheduleSchema6000)])
        {
          // Each schedule branch is deep-cloned, because appending the original node would detach
          // it from the original tree. The clones keep their source order under ChildBranches.
          ChildBranches[processed].AppendChild(node.CloneNode(true));
        }
      }
      if (childNodeData.ContainsKey(typeof(FaultBranchSchema6000)))
      {
        // Copies just the first FaultBranchSchema6000 child, and places it under the first child
        // of NoMatchBranch rather than directly under NoMatchBranch.
        NoMatchBranch[processed].FirstChild.AppendChild(childNodeData[typeof(FaultBranchSchema6000)].First().CloneNode(true));
      }
    }
  }

  /// <summary>
  /// Schema for Schedule Activity
  /// </summary>
  [
    PFXmlNamespace("vcm", "clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow"),
    PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"),
    PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities"),
    PFXmlName("ActivityDecisionSchedule", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities"),
    PFXmlVersion("6.X")
  ]
  public class ScheduleActivitySchema6000 : PFXmlSchema
  {
    /// <summary>
    /// The 7.X constructor reads these through
    /// GetStaticXmlProperties&lt;ScheduleActivitySchema6000&gt; to choose what to remove. The
    /// derived classes still use ID and the audit fields directly.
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

    public ScheduleActivitySchema6000()
    {
      Add<ScheduleActivitySchema6000>();
    }
  }
}
