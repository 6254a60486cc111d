/*
 * Describes the agent-group offer activity in two schema versions. The 7.X class declares each
 * property as a shared static XmlProperty, and the 8.X class inherits those fields and maps each
 * one onto itself with a per-property transformation. Constructing the 8.X class first runs the
 * 7.X constructor, so Add registers the 7.X type before the 8.X type, and only then are the Update
 * mappings recorded. Both versions use the ChildrenToProcess defined on the 7.X class, which adds
 * the bookmark and the four branch nodes to whatever the base schema already yields for a
 * converted element.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using static jaltaRen.Xml.Utilities.Workflow.Schemas.Constants8X;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
	/// <summary>
	/// The 8.X schema for the agent-group offer step. It keeps the 7.X property set it inherits and
	/// maps each property onto the 8.X element, whose namespace moves from the jaltaRen to the
	/// Elderix assembly namespace. It also adds the sap2010 prefix.
	/// </summary>
	[PFXmlVersion("8.X")]
	[PFXmlName("OfferToAgentGroupActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
	[PFXmlNamespace("mrwai", "clr-namespace:Elderix.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class OfferToAgentGroupActivitySchema8000 : OfferToAgentGroupActivitySchema7000
	{
		public OfferToAgentGroupActivitySchema8000()
			: base()
		{
			// Registers this type after base() has already registered
			// OfferToAgentGroupActivitySchema7000, so both versions are registered before any
			// mapping below is recorded.
			Add<OfferToAgentGroupActivitySchema8000>();

			// Each Update pairs a property with the same static field, since the 8.X element keeps
			// the 7.X property names; only the transformation chosen differs from property to
			// property.
			Update<OfferToAgentGroupActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
			Update<OfferToAgentGroupActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
			Update<OfferToAgentGroupActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
			// Bookmark is the one property here whose transform is named through
			// Constants8X.Transformations instead of a PassThrough form.
			Update<OfferToAgentGroupActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
			Update<OfferToAgentGroupActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughNode);

			Update<OfferToAgentGroupActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughNode);
			// The typed transforms carry the same defaults the 7.X fields were generated with: an
			// empty Guid here, false for the three flags, zero for OverflowTime and 10 seconds for
			// IntervalTime. Change both sides together if a default moves.
			Update<OfferToAgentGroupActivitySchema8000>(AnsweringAgentGroup, AnsweringAgentGroup, Transformations.PassThroughGuid(Guid.Empty));
			Update<OfferToAgentGroupActivitySchema8000>(PushItemsToAgents, PushItemsToAgents, Transformations.PassThroughBool(false));
			Update<OfferToAgentGroupActivitySchema8000>(OverflowTime, OverflowTime, Transformations.PassThroughTimeSpan(TimeSpan.Zero));
			Update<OfferToAgentGroupActivitySchema8000>(IntervalTime, IntervalTime, Transformations.PassThroughTimeSpan(TimeSpan.FromSeconds(10)));
			Update<OfferToAgentGroupActivitySchema8000>(OverflowWhenAgentsLoggedOut, OverflowWhenAgentsLoggedOut, Transformations.PassThroughBool(false));
			Update<OfferToAgentGroupActivitySchema8000>(DoNotAllowOverflow, DoNotAllowOverflow, Transformations.PassThroughBool(false));
			Update<OfferToAgentGroupActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
			Update<OfferToAgentGroupActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
			Update<OfferToAgentGroupActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
			Update<OfferToAgentGroupActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);

			// The branches, like Timeout and MediaRecord above, are mapped with PassThroughNode,
			// while the plain text properties use PassThroughValue.
			Update<OfferToAgentGroupActivitySchema8000>(IntervalBranch, IntervalBranch, Transformations.PassThroughNode);
			Update<OfferToAgentGroupActivitySchema8000>(CompletedBranch, CompletedBranch, Transformations.PassThroughNode);
			Update<OfferToAgentGroupActivitySchema8000>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
			Update<OfferToAgentGroupActivitySchema8000>(TimeoutBranch, TimeoutBranch, Transformations.PassThroughNode);
			Update<OfferToAgentGroupActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
		}
	}

	/// <summary>
	/// The 7.X schema declares the element under the prwai prefix and holds the property set as
	/// public static fields, which the 8.X subclass reuses as both source and target of its
	/// mappings. Most fields are shared instances from Constants6X or Constants7X, and the rest are
	/// generated here.
	/// </summary>
	[PFXmlVersion("7.X")]
	[PFXmlName("OfferToAgentGroupActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("prwai", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inqueue;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class OfferToAgentGroupActivitySchema7000 : Xml.Utilities.Workflow.Base.PFXmlSchema
	{
		/// <summary>
		/// ID and the four audit fields come from Constants6X, and the other shared ones come from
		/// Constants7X; the preferred-agent schema references the same objects.
		/// </summary>
		public static Xml.Utilities.Workflow.Base.XmlProperty ID = Constants6X.Properties.ID;
		public static Xml.Utilities.Workflow.Base.XmlProperty SystemName = Constants7X.Properties.SystemName;
		public static Xml.Utilities.Workflow.Base.XmlProperty DisplayName = Constants7X.Properties.DisplayName;
		public static Xml.Utilities.Workflow.Base.XmlProperty Bookmark = Constants7X.Properties.Bookmark;
		public static Xml.Utilities.Workflow.Base.XmlProperty Timeout = Constants7X.Properties.Timeout;

		public static Xml.Utilities.Workflow.Base.XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
		/// <summary>
		/// Generate takes the XML name and a value written as text. For example,
		/// TimeSpan.Zero.ToString() gives 00:00:00, TimeSpan.FromSeconds(10).ToString() gives
		/// 00:00:10, and false.ToString() gives False.
		/// </summary>
		public static Xml.Utilities.Workflow.Base.XmlProperty AnsweringAgentGroup = Xml.Utilities.Workflow.Base.XmlProperty.Generate("AnsweringAgentGroup", Guid.Empty.ToString());
		public static Xml.Utilities.Workflow.Base.XmlProperty PushItemsToAgents = Xml.Utilities.Workflow.Base.XmlProperty.Generate("PushItemsToAgents", false.ToString());
		public static Xml.Utilities.Workflow.Base.XmlProperty OverflowTime = Xml.Utilities.Workflow.Base.XmlProperty.Generate("OverflowTime", TimeSpan.Zero.ToString());
		public static Xml.Utilities.Workflow.Base.XmlProperty IntervalTime = Xml.Utilities.Workflow.Base.XmlProperty.Generate("IntervalTime", TimeSpan.FromSeconds(10).ToString());
		public static Xml.Utilities.Workflow.Base.XmlProperty OverflowWhenAgentsLoggedOut = Xml.Utilities.Workflow.Base.XmlProperty.Generate("OverflowWhenAgentsLoggedOut", false.ToString());
		public static Xml.Utilities.Workflow.Base.XmlProperty DoNotAllowOverflow = Xml.Utilities.Workflow.Base.XmlProperty.Generate("DoNotAllowOverflow", false.ToString());
		public static Xml.Utilities.Workflow.Base.XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
		public static Xml.Utilities.Workflow.Base.XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
		public static Xml.Utilities.Workflow.Base.XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
		public static Xml.Utilities.Workflow.Base.XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

		/// <summary>
		/// These two branches are generated with Constants7X.GenerateActivityAction and the
		/// ParentQualifiedElement node format instead of a text value.
		/// </summary>
		public static Xml.Utilities.Workflow.Base.XmlProperty IntervalBranch = Xml.Utilities.Workflow.Base.XmlProperty.Generate("IntervalBranch", Constants7X.GenerateActivityAction, Xml.Utilities.Workflow.Base.XmlNodeFormat.ParentQualifiedElement);
		public static Xml.Utilities.Workflow.Base.XmlProperty CompletedBranch = Xml.Utilities.Workflow.Base.XmlProperty.Generate("CompletedBranch", Constants7X.GenerateActivityAction, Xml.Utilities.Workflow.Base.XmlNodeFormat.ParentQualifiedElement);
		public static Xml.Utilities.Workflow.Base.XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
		public static Xml.Utilities.Workflow.Base.XmlProperty TimeoutBranch = Constants7X.Properties.TimeoutBranch;
		public static Xml.Utilities.Workflow.Base.XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

		public OfferToAgentGroupActivitySchema7000()
		{
			// Registers the 7.X type; when an 8.X schema is built, this runs first through base().
			Add<OfferToAgentGroupActivitySchema7000>();
		}

		/// <summary>
		/// Adds the bookmark and the four branch nodes of the converted element to the nodes the
		/// base schema returns. Union drops repeats, so a node the base already yields appears
		/// once. The result lists the base nodes first, then these in the order written.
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
