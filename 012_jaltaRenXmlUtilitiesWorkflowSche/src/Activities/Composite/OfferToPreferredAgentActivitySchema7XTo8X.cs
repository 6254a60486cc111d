/*
 * Describes the preferred-agent offer activity in a 7.X and an 8.X schema, built the same way as
 * the agent-group offer. The 7.X class holds the properties as static fields. After base()
 * registers 7.X, the 8.X class registers itself and maps each property onto itself with a
 * transformation. Its property set is the agent-group set without AnsweringAgentGroup and
 * PushItemsToAgents. ChildrenToProcess, which 8.X inherits, adds the bookmark and the interval,
 * completed, success and timeout branches to the nodes the base schema yields.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using static jaltaRen.Xml.Utilities.Workflow.Schemas.Constants8X;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
	/// <summary>
	/// The 8.X element keeps the 7.X name but moves to a new clr-namespace under the mrwai prefix.
	/// It also declares the sap2010 presentation namespace, which the 7.X schema does not.
	/// </summary>
	[PFXmlVersion("8.X")]
	[PFXmlName("OfferToPreferredAgentActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
	[PFXmlNamespace("mrwai", "clr-namespace:Elderix.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class OfferToPreferredAgentActivitySchema8000 : OfferToPreferredAgentActivitySchema7000
	{
		public OfferToPreferredAgentActivitySchema8000()
			: base()
		{
			// Runs after the base constructor has registered the 7.X type, so the Update calls
			// below are recorded against an already registered pair.
			Add<OfferToPreferredAgentActivitySchema8000>();

			Update<OfferToPreferredAgentActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
			Update<OfferToPreferredAgentActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
			Update<OfferToPreferredAgentActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
			// Bookmark uses BookmarkReferenceTransform; every other property passes through as a
			// value, as a node or with a typed default.
			Update<OfferToPreferredAgentActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
			Update<OfferToPreferredAgentActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughNode);

			Update<OfferToPreferredAgentActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughNode);
			// The OverflowTime and IntervalTime defaults, zero and 10 seconds, match the 7.X
			// declarations of 00:00:00 and 00:00:10; keep each pair in step if either changes.
			Update<OfferToPreferredAgentActivitySchema8000>(OverflowTime, OverflowTime, Transformations.PassThroughTimeSpan(TimeSpan.Zero));
			Update<OfferToPreferredAgentActivitySchema8000>(IntervalTime, IntervalTime, Transformations.PassThroughTimeSpan(TimeSpan.FromSeconds(10)));
			// Both overflow flags fall back to false, the same value their 7.X fields were
			// generated with.
			Update<OfferToPreferredAgentActivitySchema8000>(OverflowWhenAgentsLoggedOut, OverflowWhenAgentsLoggedOut, Transformations.PassThroughBool(false));
			Update<OfferToPreferredAgentActivitySchema8000>(DoNotAllowOverflow, DoNotAllowOverflow, Transformations.PassThroughBool(false));
			Update<OfferToPreferredAgentActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
			Update<OfferToPreferredAgentActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
			Update<OfferToPreferredAgentActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
			Update<OfferToPreferredAgentActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);

			// All four branches, like Timeout and MediaRecord, are copied with PassThroughNode;
			// these are the same branches ChildrenToProcess returns.
			Update<OfferToPreferredAgentActivitySchema8000>(IntervalBranch, IntervalBranch, Transformations.PassThroughNode);
			Update<OfferToPreferredAgentActivitySchema8000>(CompletedBranch, CompletedBranch, Transformations.PassThroughNode);
			Update<OfferToPreferredAgentActivitySchema8000>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
			Update<OfferToPreferredAgentActivitySchema8000>(TimeoutBranch, TimeoutBranch, Transformations.PassThroughNode);
			Update<OfferToPreferredAgentActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
		}
	}

	/// <summary>
	/// The 7.X schema uses the prwai prefix and the older clr-namespace, and its static fields are
	/// the source and target of every 8.X mapping.
	/// </summary>
	[PFXmlVersion("7.X")]
	[PFXmlName("OfferToPreferredAgentActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("prwai", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class OfferToPreferredAgentActivitySchema7000 : Xml.Utilities.Workflow.Base.PFXmlSchema
	{
		/// <summary>
		/// Shared properties come from Constants6X (ID and the audit fields) and Constants7X. The
		/// overflow settings are generated here with text values such as false.ToString(), which is
		/// False.
		/// </summary>
		public static Xml.Utilities.Workflow.Base.XmlProperty ID = Constants6X.Properties.ID;
		public static Xml.Utilities.Workflow.Base.XmlProperty SystemName = Constants7X.Properties.SystemName;
		public static Xml.Utilities.Workflow.Base.XmlProperty DisplayName = Constants7X.Properties.DisplayName;
		public static Xml.Utilities.Workflow.Base.XmlProperty Bookmark = Constants7X.Properties.Bookmark;
		public static Xml.Utilities.Workflow.Base.XmlProperty Timeout = Constants7X.Properties.Timeout;
		public static Xml.Utilities.Workflow.Base.XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
		public static Xml.Utilities.Workflow.Base.XmlProperty OverflowTime = Xml.Utilities.Workflow.Base.XmlProperty.Generate("OverflowTime", TimeSpan.Zero.ToString());
		public static Xml.Utilities.Workflow.Base.XmlProperty IntervalTime = Xml.Utilities.Workflow.Base.XmlProperty.Generate("IntervalTime", TimeSpan.FromSeconds(10).ToString());
		public static Xml.Utilities.Workflow.Base.XmlProperty OverflowWhenAgentsLoggedOut = Xml.Utilities.Workflow.Base.XmlProperty.Generate("OverflowWhenAgentsLoggedOut", false.ToString());
		public static Xml.Utilities.Workflow.Base.XmlProperty DoNotAllowOverflow = Xml.Utilities.Workflow.Base.XmlProperty.Generate("DoNotAllowOverflow", false.ToString());
		public static Xml.Utilities.Workflow.Base.XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
		public static Xml.Utilities.Workflow.Base.XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
		public static Xml.Utilities.Workflow.Base.XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
		public static Xml.Utilities.Workflow.Base.XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

		/// <summary>
		/// The interval and completed branches are generated here with the activity-action
		/// generator and the parent-qualified element format, while the success and timeout
		/// branches reuse Constants7X.
		/// </summary>
		public static Xml.Utilities.Workflow.Base.XmlProperty IntervalBranch = Xml.Utilities.Workflow.Base.XmlProperty.Generate("IntervalBranch", Constants7X.GenerateActivityAction, Xml.Utilities.Workflow.Base.XmlNodeFormat.ParentQualifiedElement);
		public static Xml.Utilities.Workflow.Base.XmlProperty CompletedBranch = Xml.Utilities.Workflow.Base.XmlProperty.Generate("CompletedBranch", Constants7X.GenerateActivityAction, Xml.Utilities.Workflow.Base.XmlNodeFormat.ParentQualifiedElement);
		public static Xml.Utilities.Workflow.Base.XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
		public static Xml.Utilities.Workflow.Base.XmlProperty TimeoutBranch = Constants7X.Properties.TimeoutBranch;
		public static Xml.Utilities.Workflow.Base.XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

		public OfferToPreferredAgentActivitySchema7000()
		{
			// Registers the 7.X type; an 8.X instance runs this first.
			Add<OfferToPreferredAgentActivitySchema7000>();
		}

		/// <summary>
		/// Unions the base schema's nodes with the bookmark and four branch nodes of the converted
		/// element, keeping the first occurrence of each node and putting the base nodes first.
		/// </summary>
		public override IEnumerable<System.Xml.XmlNode> ChildrenToProcess(System.Xml.XmlNode converted, Xml.Utilities.Workflow.Base.XmlProcessContext context)
		{
			return base.ChildrenToProcess(converted, context).Union(
				new System.Xml.XmlNode[]
				{
					Bookmark[converted],
					IntervalBranch[converted],
					CompletedBranch[converted],
					SuccessBranch[converted],
					TimeoutBranch[converted]
				}
			);
		}
	}
}
