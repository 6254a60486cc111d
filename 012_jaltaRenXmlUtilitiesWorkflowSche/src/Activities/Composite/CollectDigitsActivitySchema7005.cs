using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("CollectDigitsActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("7.0.0.5")]
    public class CollectDigitsActivitySchema7005 : CollectDigitsActivitySchema6000
    {
        #region XmlProperties

        public static XmlProperty SystemName = Constants7X.Properties.SystemName;

        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;

        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;

        public static XmlProperty Timeout = Constants7X.Properties.Timeout;

        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        public static XmlProperty BargeIn = XmlProperty.Generate("BargeIn", true.ToString());

        public static XmlProperty RetryCount = XmlProperty.Generate("RetryCount", "3");

        /// <summary>
        /// The default text is TimeSpan.FromSeconds(2).ToString(), which is "00:00:02", while
        /// values converted from 6.X are whole seconds; IsMatch accepts only the whole-number form.
        /// </summary>
        public static XmlProperty MultiDigitDelay = XmlProperty.Generate("MultiDigitDelay", TimeSpan.FromSeconds(2).ToString());

        public static XmlProperty CollectedDataSettings = XmlProperty.Generate("CollectedDataSettings", "", XmlNodeFormat.ParentQualifiedElement);

        public static XmlProperty ConfirmDigit = XmlProperty.Generate("ConfirmDigit", "ONE");

        public static XmlProperty ConfirmInputPrompt = XmlProperty.Generate("ConfirmInputPrompt", Guid.Empty.ToString());

        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;

        public static XmlProperty TimeoutBranch = Constants7X.Properties.TimeoutBranch;

        public static XmlProperty InvalidBranch = Constants7X.Properties.InvalidBranch;

        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        #endregion XmlProperties

        #region Transform Methods

        #region Convert_CollectedDataSettings

        /// <summary>
        /// Turns the old CollectionSettings node into the sequence of child nodes of its first
        /// child, which becomes the content of CollectedDataSettings. For example, an old node
        /// wrapping one element that holds two setting nodes yields those two nodes. A missing
        /// node, or one without children, yields null.
        /// </summary>
        private static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_CollectedDataSettings = (XmlNode oldSettings, XmlNode newSettings, XmlConversionContext context) =>
        {
            if (oldSettings != null && oldSettings.HasChildNodes)
            {
                return oldSettings.FirstChild.ChildNodes.OfType<XmlNode>();
            }
            else
            {
                return null;
            }
        };

        #endregion Convert_CollectedDataSettings

        #endregion Transform Methods

        #region Constructors

        public CollectDigitsActivitySchema7005() : base()
        {
            // First drops every 6.X static property listed in Constants7X.Properties.RemovedIn7X,
            // then removes one by one the 6.X properties that are renamed below or get no mapping
            // at all.
            Remove<CollectDigitsActivitySchema7005>(XmlProperty.GetStaticXmlProperties<CollectDigitsActivitySchema6000>(this).Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            Remove<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.CollectionSettings);
            Remove<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.ConfirmationPromptName);
            Remove<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.ConfirmationPromptRefID);
            Remove<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.ConfirmationPromptType);
            Remove<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.Attempts);
            Remove<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.InBetweenDigitDelay);
            Remove<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.ConfirmationDigit);
            Add<CollectDigitsActivitySchema7005>();

            // Each Update names the target first and the 6.X source second; ID, the timestamps and
            // Timeout keep the same property on both sides.
            Update<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.ID, CollectDigitsActivitySchema6000.ID, Transformations.PassThroughValue);

            // Name and FriendlyName are renamed to SystemName and DisplayName, with the value
            // passed through.
            Update<CollectDigitsActivitySchema7005>(SystemName, CollectDigitsActivitySchema6000.Name, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7005>(DisplayName, CollectDigitsActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7005>(Timeout, Timeout, Transformations.PassThroughValue);

            Update<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.LastModifiedOn, CollectDigitsActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.LastModifiedBy, CollectDigitsActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.CreatedOn, CollectDigitsActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.CreatedBy, CollectDigitsActivitySchema6000.CreatedBy, Transformations.PassThroughValue);

            // The nested setting nodes move through Convert_CollectedDataSettings instead of a
            // pass-through.
            Update<CollectDigitsActivitySchema7005>(CollectedDataSettings, CollectDigitsActivitySchema6000.CollectionSettings, Convert_CollectedDataSettings);
            Update<CollectDigitsActivitySchema7005>(ConfirmDigit, CollectDigitsActivitySchema6000.ConfirmationDigit, Transformations.PassThroughValue);
            // ConfirmationPromptType and ConfirmationPromptName get no Update in this constructor;
            // only the prompt reference ID maps, onto ConfirmInputPrompt.
            Update<CollectDigitsActivitySchema7005>(ConfirmInputPrompt, CollectDigitsActivitySchema6000.ConfirmationPromptRefID, Transformations.PassThroughValue);
            // Attempts becomes RetryCount, with 3 passed to PassThroughInt, the same value as both
            // defaults.
            Update<CollectDigitsActivitySchema7005>(RetryCount, CollectDigitsActivitySchema6000.Attempts, Transformations.PassThroughInt(3));
            // Milliseconds become seconds through integer division by 1000: 2000 gives 2, and 2500
            // would also give 2.
            Update<CollectDigitsActivitySchema7005>(MultiDigitDelay, CollectDigitsActivitySchema6000.InBetweenDigitDelay, Transformations.PassThroughInt(2, i => i / 1000));
            // NoDigitTimeout keeps its name but goes through the same division, so the default
            // 10000 becomes 10.
            Update<CollectDigitsActivitySchema7005>(CollectDigitsActivitySchema6000.NoDigitTimeout, CollectDigitsActivitySchema6000.NoDigitTimeout, Transformations.PassThroughInt(10, i => i / 1000));
        }

        #endregion Constructors

        #region Inherited Methods

        /// <summary>
        /// Adds the bookmark node, the collected-data node and the four branch nodes of the
        /// converted node to the base list; Union drops any node already in the list, so each one
        /// is listed once.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>()
            {
                Bookmark[converted],
                CollectedDataSettings[converted],
                SuccessBranch[converted],
                TimeoutBranch[converted],
                InvalidBranch[converted],
                FailureBranch[converted]
            });
        }

        /// <summary>
        /// Claims a node only when its name matches and its MultiDigitDelay parses as an int: "2"
        /// passes, while the TimeSpan text "00:00:02" fails TryParse.
        /// </summary>
        public override bool IsMatch(XmlNode node)
        {
            int delay;
        
            return XmlName.IsMatch(node) && int.TryParse(MultiDigitDelay[node].Value, out delay);
        }

        /// <summary>
        /// Copies outcome branches from the original node's children into the processed node. A
        /// deep clone of each is appended into the first child of the matching branch element, so
        /// the original tree keeps its own nodes.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Children whose schema type is null are keyed under PFXmlSchema, because ToDictionary
            // cannot take a null key.
            var groupedNodes = WorkflowXmlServices.GroupBySchemaType(original.ChildNodes.OfType<XmlNode>()).ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema));

            // A plain success branch wins over a reportable one, so at most one of them is copied,
            // and only the first node of that group.
            if (groupedNodes.ContainsKey(typeof(Schemas.Activities.Branches.SuccessBranchSchema6000)))
            {
                SuccessBranch[processed].FirstChild.AppendChild(groupedNodes[typeof(Schemas.Activities.Branches.SuccessBranchSchema6000)].First().CloneNode(true));
            }
            else if (groupedNodes.ContainsKey(typeof(Schemas.Activities.Branches.ReportableSuccessBranchSchema6000)))
            {
                SuccessBranch[processed].FirstChild.AppendChild(groupedNodes[typeof(Schemas.Activities.Branches.ReportableSuccessBranchSchema6000)].First().CloneNode(true));
            }
            if (groupedNodes.ContainsKey(typeof(Schemas.Activities.Branches.InvalidBranchSchema6000)))
            {
                InvalidBranch[processed].FirstChild.AppendChild(groupedNodes[typeof(Schemas.Activities.Branches.InvalidBranchSchema6000)].First().CloneNode(true));
            }
            if (groupedNodes.ContainsKey(typeof(Schemas.Activities.Branches.TimeoutBranchSchema6000)))
            {
                TimeoutBranch[processed].FirstChild.AppendChild(groupedNodes[typeof(Schemas.Activities.Branches.TimeoutBranchSchema6000)].First().CloneNode(true));
            }
            if (groupedNodes.ContainsKey(typeof(Schemas.Activities.Branches.FaultBranchSchema6000)))
            {
                FailureBranch[processed].FirstChild.AppendChild(groupedNodes[typeof(Schemas.Activities.Branches.FaultBranchSchema6000)].First().CloneNode(true));
            }
        }

        #endregion Inherited Methods
    }
}
