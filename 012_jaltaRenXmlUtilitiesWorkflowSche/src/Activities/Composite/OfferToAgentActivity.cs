/*
 * Defines the 7X and 8X offer-to-agent activity schemas; 8X derives from 7X, so its constructor
 * body runs after the 7X registration. 7X takes ID and the audit fields from Constants6X and the
 * other properties from Constants7X. It registers them with Add and lists the bookmark and branch
 * nodes for further processing. 8X adds its own registration, maps every kept 7X property onto
 * itself with a chosen transformation, and finally removes ReseizeTimer.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName(@"OfferToAgentActivity", @"clr-namespace:Elderix.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion(@"8.X")]
    [PFXmlNamespace(@"x", @"http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace(@"sap2010", @"http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace(@"mrwai", @"clr-namespace:Elderix.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class OfferToAgentActivitySchema8000 : OfferToAgentActivitySchema7000
    {
        /// <summary>
        /// By the time this body runs, the 7X constructor has already added every 7X field,
        /// including ReseizeTimer.
        /// </summary>
        public OfferToAgentActivitySchema8000()
		{
			this.Add<OfferToAgentActivitySchema8000>();

			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.ID, OfferToAgentActivitySchema7000.ID, Transformations.PassThroughValue);
			#region 8.x properties
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.SystemName, OfferToAgentActivitySchema7000.SystemName, Transformations.PassThroughValue);
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.DisplayName, OfferToAgentActivitySchema7000.DisplayName, Transformations.PassThroughValue);
			// Bookmark is the only property here that goes through BookmarkReferenceTransform. The
			// rest pass through as a value, a node or a time span.
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.Bookmark, OfferToAgentActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
			#endregion
			// Timeout and MediaRecord are carried as whole nodes here with PassThroughNode,
			// whereas the mode-of-operation schema passes the same properties as values.
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.Timeout, OfferToAgentActivitySchema7000.Timeout, Transformations.PassThroughNode);
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.MediaRecord, OfferToAgentActivitySchema7000.MediaRecord, Transformations.PassThroughNode);
			// The time-span pass-through is given TimeSpan.Zero, which matches RequeueTime's
			// declared default of TimeSpan.Zero.ToString().
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.RequeueTime, OfferToAgentActivitySchema7000.RequeueTime, Transformations.PassThroughTimeSpan(TimeSpan.Zero));
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.LastModifiedOn, OfferToAgentActivitySchema7000.LastModifiedOn, Transformations.PassThroughValue);
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.LastModifiedBy, OfferToAgentActivitySchema7000.LastModifiedBy, Transformations.PassThroughValue);
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.CreatedOn, OfferToAgentActivitySchema7000.CreatedOn, Transformations.PassThroughValue);
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.CreatedBy, OfferToAgentActivitySchema7000.CreatedBy, Transformations.PassThroughValue);
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.SuccessBranch, OfferToAgentActivitySchema7000.SuccessBranch, Transformations.PassThroughNode);
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.FailureBranch, OfferToAgentActivitySchema7000.FailureBranch, Transformations.PassThroughNode);
			this.Update<OfferToAgentActivitySchema8000>(OfferToAgentActivitySchema7000.AnnotationText, OfferToAgentActivitySchema7000.AnnotationText, Transformations.PassThroughValue);

			#region Deprecated
			// The removal comes after the Update calls, so ReseizeTimer is dropped from the 8X
			// schema even though 7X registered it.
			this.Remove<OfferToAgentActivitySchema8000>(new[] { OfferToAgentActivitySchema7000.ReseizeTimer });
			#endregion
		}
    }

    [PFXmlName(@"OfferToAgentActivity", @"clr-namespace:jaltaRen.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlVersion(@"7.X")]
	[PFXmlNamespace(@"x", @"http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace(@"prwai", @"clr-namespace:jaltaRen.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class OfferToAgentActivitySchema7000 : PFXmlSchema
    {
        /// <summary>
        /// ID and the four audit properties come from Constants6X, while the name, bookmark,
        /// timeout and branch properties come from Constants7X. new hides the same-named base
        /// members.
        /// </summary>
        public static new XmlProperty ID = Constants6X.Properties.ID;

        public static new XmlProperty SystemName = Constants7X.Properties.SystemName;

        public static new XmlProperty DisplayName = Constants7X.Properties.DisplayName;

        public static new XmlProperty Bookmark = Constants7X.Properties.Bookmark;

        public static new XmlProperty Timeout = Constants7X.Properties.Timeout;

        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        /// <summary>
        /// Generated here with the text of TimeSpan.Zero as its default, which is the same value 8X
        /// passes to PassThroughTimeSpan.
        /// </summary>
        public static XmlProperty RequeueTime = XmlProperty.Generate(@"RequeueTime", TimeSpan.Zero.ToString());

		public static new XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;

		public static new XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;

		public static new XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;

		public static new XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

		public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;

        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public static XmlProperty ReseizeTimer = Constants7X.Properties.ReseizeTimer;

        public OfferToAgentActivitySchema7000()
        {
            this.Add<OfferToAgentActivitySchema7000>();
        }

        /// <summary>
        /// Union keeps each node once, so the three nodes are added to the base list without
        /// duplicating any node it already returns.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> { Bookmark[converted], SuccessBranch[converted], FailureBranch[converted] });
        }
    }
}
