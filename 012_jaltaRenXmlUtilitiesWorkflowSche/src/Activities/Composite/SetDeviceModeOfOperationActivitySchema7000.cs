/*
 * Defines the 7.X device mode-of-operation schema on top of the 6.X one. Through the constructor
 * chain, the 6.X properties are registered first. Those listed in RemovedIn7X are then dropped,
 * the 7.X fields are added, and each kept or renamed property is mapped from its 6.X source with a
 * transformation. During processing, ChildrenToProcess adds the bookmark and both branch nodes to
 * the children that are handled. PreProcess copies the 6.X normal-mode and fault branch children
 * of the original element into the success and failure branch properties of the converted one.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
  using Constants7X = jaltaRen.Xml.Utilities.Workflow.Schemas.Constants7X;

  [PFXmlVersion("7.X")]
  [PFXmlName("SetDeviceModeOfOperationActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
  [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
  public class SetDeviceModeOfOperationActivitySchema7000 : SetDeviceModeOfOperationActivitySchema6000
  {
    /// <summary>
    /// These properties are new in 7.X; of them, only SystemName and DisplayName get an Update
    /// mapping from a 6.X source below.
    /// </summary>
    public static XmlProperty SystemName = Constants7X.Properties.SystemName;
    public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
    public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
    public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
    public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
    public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
    public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

    public SetDeviceModeOfOperationActivitySchema7000()
      : base()
    {
      // The filter runs over the static properties of the 6.X type, and only those that also
      // appear in RemovedIn7X are passed to Remove.
      this.Remove<SetDeviceModeOfOperationActivitySchema7000>(XmlProperty.GetStaticXmlProperties<SetDeviceModeOfOperationActivitySchema6000>(this)
        .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));

      this.Add<SetDeviceModeOfOperationActivitySchema7000>();

      // Each Update names the target property first and the 6.X source second. All of them use
      // PassThroughValue, so apart from the Name to SystemName and FriendlyName to DisplayName
      // renames the 6.X value carries over as is; Description has no mapping.
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SetDeviceModeOfOperationActivitySchema6000.ID, SetDeviceModeOfOperationActivitySchema6000.ID, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SystemName, SetDeviceModeOfOperationActivitySchema6000.Name, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(DisplayName, SetDeviceModeOfOperationActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SetDeviceModeOfOperationActivitySchema6000.Timeout, SetDeviceModeOfOperationActivitySchema6000.Timeout, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SetDeviceModeOfOperationActivitySchema6000.LastModifiedOn, SetDeviceModeOfOperationActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SetDeviceModeOfOperationActivitySchema6000.LastModifiedBy, SetDeviceModeOfOperationActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SetDeviceModeOfOperationActivitySchema6000.CreatedOn, SetDeviceModeOfOperationActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SetDeviceModeOfOperationActivitySchema6000.CreatedBy, SetDeviceModeOfOperationActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SetDeviceModeOfOperationActivitySchema6000.DeviceType, SetDeviceModeOfOperationActivitySchema6000.DeviceType, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SetDeviceModeOfOperationActivitySchema6000.InputVariable, SetDeviceModeOfOperationActivitySchema6000.InputVariable, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SetDeviceModeOfOperationActivitySchema6000.InputVariableRefId, SetDeviceModeOfOperationActivitySchema6000.InputVariableRefId, Transformations.PassThroughValue);
      this.Update<SetDeviceModeOfOperationActivitySchema7000>(SetDeviceModeOfOperationActivitySchema6000.ModeOfOperation, SetDeviceModeOfOperationActivitySchema6000.ModeOfOperation, Transformations.PassThroughValue);
    }

    /// <summary>
    /// Union joins the base children with the Bookmark, SuccessBranch and FailureBranch nodes of
    /// converted and drops duplicates, so a node the base already returns appears only once.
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

    /// <summary>
    /// In the 6.X layout, branches are child elements of the activity. This method copies that
    /// branch content into the 7.X branch properties of processed.
    /// </summary>
    public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
    {
      // A group with a null key is stored under typeof(PFXmlSchema) because a Dictionary key
      // cannot be null; every other schema type maps to its own group of nodes.
      var originalChildren = WorkflowXmlServices
        .GroupBySchemaType(original.ChildNodes.OfType<XmlNode>())
        .ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema));

      if (originalChildren.ContainsKey(typeof(Xml.Utilities.Workflow.Schemas.Activities.Branches.NormalModeBranchSchema6000)))
      {
        // Only the first normal-mode branch node is copied, into the first child of the
        // SuccessBranch node, which must already exist. CloneNode(true) copies the whole subtree,
        // and appending the node itself would move it out of original.
        SuccessBranch[processed].FirstChild.AppendChild(originalChildren[typeof(Xml.Utilities.Workflow.Schemas.Activities.Branches.NormalModeBranchSchema6000)].First().CloneNode(true));
      }

      if (originalChildren.ContainsKey(typeof(Xml.Utilities.Workflow.Schemas.Activities.Branches.FaultBranchSchema6000)))
      {
        // The fault branch is handled the same way, going into FailureBranch. When either branch
        // type is absent, its target is left unchanged.
        FailureBranch[processed].FirstChild.AppendChild(originalChildren[typeof(Xml.Utilities.Workflow.Schemas.Activities.Branches.FaultBranchSchema6000)].First().CloneNode(true));
      }

    }
  }
}
