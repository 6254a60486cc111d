/*
 * Declares the 7.X in-queue transfer activity element with its version, its element name and its
 * prefixes. Shared properties come from Constants6X and Constants7X. The transfer settings are
 * built here with XmlProperty.Generate, each given its field name and a string value. The
 * constructor only calls Add for this class, with no Remove or Update. ChildrenToProcess adds the
 * bookmark and the success, failure and abandoned branches to the nodes processed with this one.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.X")]
    [PFXmlName("InQueueTransferActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class InQueueTransferActivitySchema7000 : PFXmlSchema
    {
        /// <summary>
        /// ID and the audit fields come from the 6X constants; the remaining shared properties come
        /// from the 7X constants.
        /// </summary>
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        /// <summary>
        /// nameof keeps the name passed to Generate equal to the field name, so renaming the field
        /// changes that name too. SwitchTimeout and Timeout are both given "10".
        /// </summary>
        public static XmlProperty SwitchTimeout = XmlProperty.Generate(nameof(SwitchTimeout), "10");
        public static XmlProperty Destination = XmlProperty.Generate(nameof(Destination), "");
        /// <summary>
        /// The bool settings are passed as false.ToString(), which gives "False".
        /// </summary>
        public static XmlProperty ExternalTransfer = XmlProperty.Generate(nameof(ExternalTransfer), false.ToString());
        public static XmlProperty DestinationType = XmlProperty.Generate(nameof(DestinationType), "Queue");
        public static XmlProperty DestinationRefId = XmlProperty.Generate(nameof(DestinationRefId), Guid.Empty.ToString());
        public static XmlProperty TransferType = XmlProperty.Generate(nameof(TransferType), "Blind");
        public static XmlProperty CampOnBusy = XmlProperty.Generate(nameof(CampOnBusy), false.ToString());
        public static XmlProperty Timeout = XmlProperty.Generate(nameof(Timeout), "10");
        /// <summary>
        /// The three branch properties come from Constants7X and are the nodes ChildrenToProcess
        /// adds below.
        /// </summary>
        public static XmlProperty AbandonedBranch = Constants7X.Properties.AbandonedBranch;
        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public InQueueTransferActivitySchema7000()
        {
            Add<InQueueTransferActivitySchema7000>();
        }

        /// <summary>
        /// Four nodes are read from the converted node, and Union skips any that the base result
        /// already contains.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // this returns the branches that should be pre-processed as well
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                Bookmark[converted], SuccessBranch[converted], FailureBranch[converted], AbandonedBranch[converted]
            });
        }
    }
}
