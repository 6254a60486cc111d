/*
 * Describes the 7.X InterflowActivity element as static XmlProperty fields that the constructor
 * registers through Add, and names the child nodes that need their own processing pass. Most
 * fields reuse shared Constants7X definitions and use new to hide same-named base members. Four
 * destination fields are generated here with string defaults. ChildrenToProcess extends the base
 * list with the Bookmark, SuccessBranch and FailureBranch nodes found on the converted node, so
 * those nested parts are processed as well.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName(@"InterflowActivity", @"clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlVersion(@"7.X")]
	[PFXmlNamespace(@"x", @"http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace(@"prwais", @"clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace(@"prwab", @"clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class InterflowActivitySchema7000 : PFXmlSchema
    {
        public static new XmlProperty ID = Constants7X.Properties.ID;

        public static new XmlProperty SystemName = Constants7X.Properties.SystemName;

        public static new XmlProperty DisplayName = Constants7X.Properties.DisplayName;

        public static new XmlProperty Bookmark = Constants7X.Properties.Bookmark;

        public static XmlProperty Destination = XmlProperty.Generate(@"Destination", string.Empty);

        /// <summary>
        /// The default is the bool.ToString output, the text "False", because every property
        /// default here is a string.
        /// </summary>
        public static XmlProperty ExternalTransfer = XmlProperty.Generate(@"ExternalTransfer", false.ToString());

        public static XmlProperty DestinationType = XmlProperty.Generate(@"DestinationType", @"Queue");

        /// <summary>
        /// The default is Guid.Empty formatted as text, in keeping with the string defaults.
        /// </summary>
        public static XmlProperty DestinationRefId = XmlProperty.Generate(@"DestinationRefId", Guid.Empty.ToString());

        public static new XmlProperty LastModifiedOn = Constants7X.Properties.LastModifiedOn;

		public static new XmlProperty CreatedOn = Constants7X.Properties.CreatedOn;

		public static new XmlProperty LastModifiedBy = Constants7X.Properties.LastModifiedBy;

		public static new XmlProperty CreatedBy = Constants7X.Properties.CreatedBy;

		public static new XmlProperty Timeout = Constants7X.Properties.Timeout;

        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

		public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;

        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public InterflowActivitySchema7000()
        {
            // Registers the fields above through the base Add helper, with this class as the type
            // argument.
            this.Add<InterflowActivitySchema7000>();
        }

        /// <summary>
        /// Each of the three nodes is looked up on the converted node through its property's
        /// indexer. Enumerable.Union drops duplicates, so a node that the base result already holds
        /// is returned only once.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> { Bookmark[converted], SuccessBranch[converted], FailureBranch[converted] });
        }
    }
}
