using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// Schema for 8.X digit-collection activities. The element and the prefixes mrwais, mrwaisp and
    /// mrwab move to the Elderix namespaces.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("CollectDigitsActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaisp", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class CollectDigitsActivitySchema8000 : CollectDigitsActivitySchema7006
    {
        #region Constructors
        public CollectDigitsActivitySchema8000()
        {
           
            // The instance field CollectedDataSettingsNamespaceFix is already set when this body
            // runs, because C# runs field initializers before any constructor body, the base ones
            // included.
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema6000.ID, CollectDigitsActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.SystemName, CollectDigitsActivitySchema7005.SystemName, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.DisplayName, CollectDigitsActivitySchema7005.DisplayName, Transformations.PassThroughValue);
            // Changed from 7006: Bookmark uses
            // Constants8X.Transformations.BookmarkReferenceTransform instead of PassThroughNode.
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.Bookmark, CollectDigitsActivitySchema7005.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.Timeout, CollectDigitsActivitySchema7005.Timeout, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.MediaRecord, CollectDigitsActivitySchema7005.MediaRecord, Transformations.PassThroughValue);

            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema6000.LastModifiedOn, CollectDigitsActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema6000.LastModifiedBy, CollectDigitsActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema6000.CreatedOn, CollectDigitsActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema6000.CreatedBy, CollectDigitsActivitySchema6000.CreatedBy, Transformations.PassThroughValue);

            // Changed from 7006: MultiDigitDelay and NoDigitTimeout pass through as they stand,
            // with no integer-to-seconds conversion, in line with the inherited IsMatch accepting
            // only time-span text.
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.MultiDigitDelay, CollectDigitsActivitySchema7005.MultiDigitDelay, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema6000.NoDigitTimeout, CollectDigitsActivitySchema6000.NoDigitTimeout, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.BargeIn, CollectDigitsActivitySchema7005.BargeIn, Transformations.PassThroughBool(true));
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.RetryCount, CollectDigitsActivitySchema7005.RetryCount, Transformations.PassThroughValue);

            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.ConfirmDigit, CollectDigitsActivitySchema7005.ConfirmDigit, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.ConfirmInputPrompt, CollectDigitsActivitySchema7005.ConfirmInputPrompt, Transformations.PassThroughValue);
            // Changed from 7006: CollectedDataSettings uses the lambda field below instead of
            // PassThroughNodes.
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.CollectedDataSettings, CollectDigitsActivitySchema7005.CollectedDataSettings, CollectedDataSettingsNamespaceFix);

            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.SuccessBranch, CollectDigitsActivitySchema7005.SuccessBranch, Transformations.PassThroughNode);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.InvalidBranch, CollectDigitsActivitySchema7005.InvalidBranch, Transformations.PassThroughNode);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.FailureBranch, CollectDigitsActivitySchema7005.FailureBranch, Transformations.PassThroughNode);
            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.TimeoutBranch, CollectDigitsActivitySchema7005.TimeoutBranch, Transformations.PassThroughNode);

            Update<CollectDigitsActivitySchema8000>(CollectDigitsActivitySchema7005.AnnotationText, CollectDigitsActivitySchema7005.AnnotationText, Transformations.PassThroughValue);
        }
        #endregion Constructors

        #region Fields

        /// <summary>
        /// Converts the old CollectedDataSettings children into nodes for the current document.
        /// With more than one child node, every element child is imported and "prwaisp" in its
        /// x:TypeArguments becomes "mrwaisp". With a single child, that child is imported and "prwaisp" in its
        /// x:TypeArguments becomes "mrwaisp". With no children, the result is null.
        /// </summary>
        private Func<XmlNode, XmlNode, XmlConversionContext, object> CollectedDataSettingsNamespaceFix = (old, newOne, context) =>
          {
              // The count includes every kind of child node, so one element plus a whitespace or
              // comment node takes this branch and yields a one-item list, since only XmlElement
              // children are copied.
              if(old.ChildNodes.Count > 1)
              {
                  var fixedNodes = new List<XmlNode>();
                  foreach (var node in old.ChildNodes.OfType<XmlElement>())
                  {
                      // A deep ImportNode copies the whole subtree into CurrentDocument;
                      // XmlDocument refuses to insert nodes owned by another document, so the old
                      // node itself cannot go there.
                      XmlNode importedNode = context.CurrentDocument.ImportNode(node, true);
                      // The lookup is by qualified name, so it finds the attribute only when the
                      // prefix is literally x, as declared on this class.
                      XmlAttribute typeArgAttribute = importedNode.Attributes["x:TypeArguments"];
                      if(typeArgAttribute != null)
                      {
                          // Plain substring replacement, so every occurrence changes: "prwaisp:A,
                          // prwaisp:B" becomes "mrwaisp:A, mrwaisp:B", while "prwais:A" stays as
                          // it is because it lacks the final p.
                          typeArgAttribute.Value = typeArgAttribute.Value.Replace("prwaisp", "mrwaisp");
                      }
                      fixedNodes.Add(importedNode);
                  }

                  // This branch returns a List<XmlNode> and the next one a single XmlNode, so the
                  // caller gets an object whose type depends on the child count.
                  return fixedNodes;
              }
              else if(old.FirstChild != null)
              {
                  // With exactly one child node, that node is imported as it is, whether or not it
                  // is an element.
                  XmlNode firstChild = context.CurrentDocument.ImportNode(old.FirstChild, true);
                  XmlAttribute xArgAttribute = firstChild.Attributes["x:TypeArguments"];
                  if(xArgAttribute != null)
                  {
                      xArgAttribute.Value = xArgAttribute.Value.Replace("prwaisp", "mrwaisp");
                  }

                  return firstChild;
              }

              return null;
          };
        #endregion Fields
        #region Overrides
        /// <summary>
        /// Adds the CollectedDataSettings node of the converted element to the base list; Union
        /// leaves it out if the base already returned that same node.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(
                new List<XmlNode> 
                                  {
                                      CollectedDataSettings[converted]
                                  });
        }
        #endregion
    }
}
