/*
 * Defines three versions of the system mode-of-operation activity schema, each deriving from the
 * previous one: 6.X from PFXmlSchema, 7.X from 6.X, and 8.X from 7.X. Building an 8.X instance
 * runs the constructors from 6.X upward, so each level's Add, Remove and Update calls act after
 * those of the level below. The 7.X level renames and drops 6.X properties, and in PreProcess it
 * copies 6.X normal-mode and fault branch children into its success and failure branches. The 8.X
 * level maps the 7.X properties onward, using a bookmark-specific transformation, and switches off
 * that branch copying with an empty PreProcess. The classes are declared newest first.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Constants6X = jaltaRen.Xml.Utilities.Workflow.Schemas.Constants6X;
using Constants7X = jaltaRen.Xml.Utilities.Workflow.Schemas.Constants7X;
using Constants8X = jaltaRen.Xml.Utilities.Workflow.Schemas.Constants8X;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
  /// <summary>
  /// The 8.X element uses a different CLR namespace under the mrwais prefix and adds the sap2010
  /// presentation namespace.
  /// </summary>
  [PFXmlVersion("8.X")]
  [PFXmlName("SetSystemModeOfOperationActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
  [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
  [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  public class SetSystemModeOfOperationActivitySchema8000 : SetSystemModeOfOperationActivitySchema7000
  {
    public SetSystemModeOfOperationActivitySchema8000() : base()
    {
      // This runs only after the 6.X and 7.X constructors have finished, so the 8.X additions and
      // mappings come after every Remove, Add and Update from the lower levels.
      this.Add<SetSystemModeOfOperationActivitySchema8000>();

      // Every mapping here uses the same property as both target and source, so no renames happen
      // between 7.X and 8.X, and most of them pass the value through unchanged.
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema6000.ID, SetSystemModeOfOperationActivitySchema6000.ID, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema7000.SystemName, SetSystemModeOfOperationActivitySchema7000.SystemName, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema7000.DisplayName, SetSystemModeOfOperationActivitySchema7000.DisplayName, Transformations.PassThroughValue);
      // Bookmark is the only property transformed on the way, through BookmarkReferenceTransform
      // from the 8.X constants.
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema7000.Bookmark, SetSystemModeOfOperationActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema7000.MediaRecord, SetSystemModeOfOperationActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema6000.Timeout, SetSystemModeOfOperationActivitySchema6000.Timeout, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema6000.LastModifiedOn, SetSystemModeOfOperationActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema6000.LastModifiedBy, SetSystemModeOfOperationActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema6000.CreatedOn, SetSystemModeOfOperationActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema6000.CreatedBy, SetSystemModeOfOperationActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema6000.ModeOfOperation, SetSystemModeOfOperationActivitySchema6000.ModeOfOperation, Transformations.PassThroughValue);
      // The branches use PassThroughNode instead of PassThroughValue, since the 7.X PreProcess
      // appends whole branch elements under these nodes.
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema7000.SuccessBranch, SetSystemModeOfOperationActivitySchema7000.SuccessBranch, Transformations.PassThroughNode);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema7000.FailureBranch, SetSystemModeOfOperationActivitySchema7000.FailureBranch, Transformations.PassThroughNode);
      this.Update<SetSystemModeOfOperationActivitySchema8000>(SetSystemModeOfOperationActivitySchema7000.AnnotationText, SetSystemModeOfOperationActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
    }

    /// <summary>
    /// This empty override means that for 8.X schemas the 7.X PreProcess, which copies 6.X branch
    /// children into the success and failure branches, never runs. ChildrenToProcess is still
    /// inherited from 7.X.
    /// </summary>
    public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
    {
    }
  }

  /// <summary>
  /// The element name is the same as in 8.X; only the CLR namespace and its prefix differ.
  /// </summary>
  [PFXmlVersion("7.X")]
  [PFXmlName("SetSystemModeOfOperationActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
  [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  public class SetSystemModeOfOperationActivitySchema7000 : SetSystemModeOfOperationActivitySchema6000
  {
    /// <summary>
    /// These come from the shared 7.X constants. The 8.X class maps all seven onward, while this
    /// constructor fills only SystemName and DisplayName from 6.X sources.
    /// </summary>
    public static XmlProperty SystemName = Constants7X.Properties.SystemName;
    public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
    public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
    public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
    public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
    public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
    public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

    public SetSystemModeOfOperationActivitySchema7000()
      : base()
    {
      // Only the 6.X properties that are listed in RemovedIn7X are dropped, checked against the
      // static fields of the 6.X type.
      this.Remove<SetSystemModeOfOperationActivitySchema7000>(XmlProperty.GetStaticXmlProperties<SetSystemModeOfOperationActivitySchema6000>(this)
        .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));

      this.Add<SetSystemModeOfOperationActivitySchema7000>();

      // The target comes first and the 6.X source second: Name becomes SystemName and FriendlyName
      // becomes DisplayName, while the rest keep their names. Description and IsDirty get no
      // mapping, and unlike the device schema there is no DeviceType or InputVariable to carry
      // over.
      this.Update<SetSystemModeOfOperationActivitySchema7000>(SetSystemModeOfOperationActivitySchema6000.ID, SetSystemModeOfOperationActivitySchema6000.ID, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema7000>(SystemName, SetSystemModeOfOperationActivitySchema6000.Name, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema7000>(DisplayName, SetSystemModeOfOperationActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema7000>(SetSystemModeOfOperationActivitySchema6000.Timeout, SetSystemModeOfOperationActivitySchema6000.Timeout, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema7000>(SetSystemModeOfOperationActivitySchema6000.LastModifiedOn, SetSystemModeOfOperationActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema7000>(SetSystemModeOfOperationActivitySchema6000.LastModifiedBy, SetSystemModeOfOperationActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema7000>(SetSystemModeOfOperationActivitySchema6000.CreatedOn, SetSystemModeOfOperationActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema7000>(SetSystemModeOfOperationActivitySchema6000.CreatedBy, SetSystemModeOfOperationActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
      this.Update<SetSystemModeOfOperationActivitySchema7000>(SetSystemModeOfOperationActivitySchema6000.ModeOfOperation, SetSystemModeOfOperationActivitySchema6000.ModeOfOperation, Transformations.PassThroughValue);


    }

    /// <summary>
    /// Adds the Bookmark, SuccessBranch and FailureBranch nodes of converted to the base children;
    /// Union keeps each node only once.
    /// </summary>
    public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
    {
      return base
        .ChildrenToProcess(converted, context)
        .Union(new List<XmlNode>
        {
          Bookmark[converted],
          SuccessBranch[converted],
          FailureBranch[converted]
        });
    }

    public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
    {
      // A group with a null key is stored under typeof(PFXmlSchema) because a Dictionary key
      // cannot be null; each schema type maps to its group of nodes.
      var originalChildren = WorkflowXmlServices
        .GroupBySchemaType(original.ChildNodes.OfType<XmlNode>())
        .ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema));

      if (originalChildren.ContainsKey(typeof(Xml.Utilities.Workflow.Schemas.Activities.Branches.NormalModeBranchSchema6000)))
      {
        // Only the first normal-mode branch node is deep-cloned and appended to the first child of
        // the SuccessBranch node, which must already exist. Cloning leaves the node in original
        // where it was.
        SuccessBranch[processed].FirstChild.AppendChild(originalChildren[typeof(Xml.Utilities.Workflow.Schemas.Activities.Branches.NormalModeBranchSchema6000)].First().CloneNode(true));
      }

      if (originalChildren.ContainsKey(typeof(Xml.Utilities.Workflow.Schemas.Activities.Branches.FaultBranchSchema6000)))
      {
        // The first fault branch goes into FailureBranch in the same way. If either branch type is
        // missing, nothing is added for it.
        FailureBranch[processed].FirstChild.AppendChild(originalChildren[typeof(Xml.Utilities.Workflow.Schemas.Activities.Branches.FaultBranchSchema6000)].First().CloneNode(true));
      }

    }
  }

  /// <summary>
  /// This is the base 6.X schema and the only class here that derives directly from PFXmlSchema.
  /// </summary>
  [PFXmlVersion("6.X")]
  [PFXmlName("ActivitySetSystemModeOfOperation", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
  [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
  [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
  public class SetSystemModeOfOperationActivitySchema6000 : PFXmlSchema
  {
    public static XmlProperty ID = Constants6X.Properties.ID;
    public static XmlProperty Name = Constants6X.Properties.Name;
    public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
    public static XmlProperty Description = Constants6X.Properties.Description;
    /// <summary>
    /// IsDirty belongs to this schema but not to the 6.X device mode-of-operation schema.
    /// </summary>
    public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
    public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
    public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
    public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
    public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
    public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000");
    /// <summary>
    /// Defaults to "Normal", and Timeout defaults to "3000".
    /// </summary>
    public static XmlProperty ModeOfOperation = XmlProperty.Generate("ModeOfOperation", "Normal");

    public SetSystemModeOfOperationActivitySchema6000()
      : base()
    {
      // This is the first registration in any 7.X or 8.X construction, ahead of the Remove and
      // Update calls that refer to these properties.
      this.Add<SetSystemModeOfOperationActivitySchema6000>();
    }


  }
}
