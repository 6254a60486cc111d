/*
 * Describes the XML shape of three branch activities (BranchQueue, BranchSchedule and
 * BranchVariableCompare) across the 6.X, 7.X and 8.X versions, with each 7.X and 8.X class
 * deriving from the class of the same activity one version earlier. Each constructor registers its
 * own static XmlProperty fields with Add, drops properties with Remove, and calls Update to pair a
 * newer-version property with the older property it is filled from and the transformation to
 * apply. Because C# runs base constructors first, a newer class always reshapes a property set the
 * older class has already built. The 7.X classes also override PreProcess and ChildrenToProcess.
 * PreProcess copies child activities of the original element into the converted node's Activities
 * property element, and ChildrenToProcess makes sure the Bookmark, Condition and Activities nodes
 * are visited afterwards. BranchScheduleSchema8000 inherits both overrides from
 * BranchScheduleSchema7000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
	/// <summary>
	/// The 7.X element is BranchQueue in the Routing clr-namespace, with the prefix prwab bound to
	/// that same namespace, where the 6.X element was ActivityBranchQueue in the Ivr namespace.
	/// </summary>
	[PFXmlVersion("7.X")
	,PFXmlName("BranchQueue", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")
	,PFXmlNamespace("x", XamlValues.Namespaces.XamlNamespace)
	,PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class BranchQueueSchema7000 : BranchQueueSchema6000
	{
		//Reuse the Static XmlProperties in a 7.X context:
		public static XmlProperty SystemName = Constants7X.Properties.SystemName;
		public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
		public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
		public static XmlProperty Timeout = Constants7X.Properties.Timeout;
		public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
		/// <summary>
		/// Activities is the property element that PreProcess fills with copied child activities
		/// and that ChildrenToProcess hands on for further processing.
		/// </summary>
		public static XmlProperty Activities = Constants7X.Properties.Activities;
		public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

		/// <summary>
		/// BranchQueueSchema6000's constructor has already run its Add, so the removals below work
		/// on the 6.X set it built.
		/// </summary>
		public BranchQueueSchema7000()
		{
			//Cleanup old XmlProperties
			this.Remove<BranchQueueSchema7000>(XmlProperty
					.GetStaticXmlProperties<BranchQueueSchema6000>(this)
					.Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp))
				);
			// MaskBranchResult is removed by name, separately from the RemovedIn7X filter above.
			this.Remove<BranchQueueSchema7000>(BranchQueueSchema6000.MaskBranchResult);

			// Add comes after the removals and before the Update calls, which refer to the 7.X
			// fields declared above.
			this.Add<BranchQueueSchema7000>();

			// In each Update the first argument is the 7.X target and the second is the 6.X
			// source. For example, SystemName is filled from Name and DisplayName from
			// FriendlyName, while ID, the dates and the authors map to themselves.
			this.Update<BranchQueueSchema7000>(BranchQueueSchema6000.ID, BranchQueueSchema6000.ID, Transformations.PassThroughValue);
			this.Update<BranchQueueSchema7000>(BranchQueueSchema7000.SystemName, BranchQueueSchema6000.Name, Transformations.PassThroughValue);
			this.Update<BranchQueueSchema7000>(BranchQueueSchema7000.DisplayName, BranchQueueSchema6000.FriendlyName, Transformations.PassThroughValue);
			// Condition is the one mapping here that uses PassThroughNode, and ChildrenToProcess
			// also returns the Condition node so its contents are processed further.
			this.Update<BranchQueueSchema7000>(BranchQueueSchema6000.Condition, BranchQueueSchema6000.Condition, Transformations.PassThroughNode);
			this.Update<BranchQueueSchema7000>(BranchQueueSchema6000.LastModifiedOn, BranchQueueSchema6000.LastModifiedOn, Transformations.PassThroughValue);
			this.Update<BranchQueueSchema7000>(BranchQueueSchema6000.LastModifiedBy, BranchQueueSchema6000.LastModifiedBy, Transformations.PassThroughValue);
			this.Update<BranchQueueSchema7000>(BranchQueueSchema6000.CreatedOn, BranchQueueSchema6000.CreatedOn, Transformations.PassThroughValue);
			this.Update<BranchQueueSchema7000>(BranchQueueSchema6000.CreatedBy, BranchQueueSchema6000.CreatedBy, Transformations.PassThroughValue);
			// IsReportable goes through PassThroughBool, which is given false as its argument.
			this.Update<BranchQueueSchema7000>(BranchQueueSchema6000.IsReportable, BranchQueueSchema6000.IsReportable, Transformations.PassThroughBool(false));
		}

		/// <summary>
		/// During Process, the node children we would like to continue processing.
		/// </summary>
		/// <param name="converted"></param>
		/// <param name="context"></param>
		/// <remarks>Overridden to return Branches that are now inside of an
		/// "Activities" <DataContractSerializer.XmlProperties.Serializable.Properties>
		/// Element.
		/// </remarks>
		/// <returns></returns>
		public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
		{
			// Union yields the base children first and then the Bookmark, Condition and Activities
			// nodes, skipping any node already returned. XmlNode does not override Equals, so
			// duplicates are found by reference and no node is handed out twice.
			return base.ChildrenToProcess(converted, context).Union(
				new List<XmlNode>
				{
					Bookmark[converted], 
					BranchQueueSchema6000.Condition[converted],
					Activities[converted]
				}
			);
		}

		/// <summary>
		/// Before we do any processing, 
		/// we need to wrap any child Activities that are not inside the "Activities" 
		/// </summary>
		/// <param name="converted"></param>
		/// <param name="original"></param>
		/// <remarks>A workflow with a BranchQueue Activity will have its
		/// child activities directly nested inside child activities.  Because they all
		/// have the same type signature, we are unable to differentiate and extract
		/// the Activities inside the "Condition" property elements from
		/// those Activities that are actually inside the BranchQueue.
		/// 
		/// In version 7, The Activities are moved into an "Activities" <Property> element to make 
		/// extracting them eaiser.  We need to do this before beginning our process
		/// so we can find all the child Activities that were originally inside
		/// the BranchQueue.
		/// </remarks>
		public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
		{
			// Groups the original's children by schema type, folds the null key into
			// typeof(PFXmlSchema), and keeps only that one entry. For example, children A (null
			// type), B (a specific schema) and C (null) give {PFXmlSchema: [A, C], other: [B]},
			// which filters down to [A, C]. ToDictionary throws if both a null key and
			// typeof(PFXmlSchema) itself occur among the group keys.
			var dic = original.ChildNodes.OfType<XmlNode>().GroupBySchemaType()
				.ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema), g => g)
				.Where(kvp => kvp.Key == typeof(PFXmlSchema));
			// Iterating the original's children in document order keeps the copies in the same
			// order inside Activities.
			foreach (var child in original.ChildNodes.OfType<XmlNode>())
			{
				// Contains on the group compares by reference, so only children that resolved to a
				// specific schema type (B in the example) are copied. The deep clone leaves the
				// original untouched. Because the clone belongs to the original's XmlDocument,
				// AppendChild throws unless converted belongs to that same document.
				if (!dic.Any(p => p.Value.Contains(child)))
					Activities[converted]
						.AppendChild(child.CloneNode(true));
			}
		}
	}

	/// <summary>
	/// The 6.X element is ActivityBranchQueue in the Ivr clr-namespace, and the second namespace
	/// attribute is given without a prefix.
	/// </summary>
	[PFXmlVersion("6.X")
	,PFXmlName("ActivityBranchQueue", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities" )
	,PFXmlNamespace("x", XamlValues.Namespaces.XamlNamespace)
	,PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
	public class BranchQueueSchema6000 : PFXmlSchema
	{
		//Reuse the Static XmlProperties in a 6.X context:
		public static XmlProperty ID = Constants6X.Properties.ID;
		public static XmlProperty Name = Constants6X.Properties.Name;
		public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
		public static XmlProperty Description = Constants6X.Properties.Description;
		public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
		public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
		public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
		public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
		public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
		public static XmlProperty IsReportable = Constants6X.Properties.IsReportable;
		/// <summary>
		/// The 7.X constructor removes MaskBranchResult explicitly, so it does not exist past 6.X.
		/// </summary>
		public static XmlProperty MaskBranchResult = Constants6X.Properties.MaskBranchResult;
		/// <summary>
		/// Condition is mapped to itself in both the 7.X and 8.X constructors.
		/// </summary>
		public static XmlProperty Condition = Constants6X.Properties.Condition;

		/// <summary>
		/// Only Add is called here, since no older version appears in this file to map from.
		/// </summary>
		public BranchQueueSchema6000()
		{
			this.Add<BranchQueueSchema6000>();
		}
	}

	/// <summary>
	/// The 8.X element moves to the Elderix clr-namespace under the prefix mrwab and adds the
	/// sap2010 presentation namespace.
	/// </summary>
	[PFXmlVersion("8.X"),
	 PFXmlName("BranchSchedule", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities"),
	 PFXmlNamespace("x",XamlValues.Namespaces.XamlNamespace),
	 PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation"),
	 PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class BranchScheduleSchema8000 : BranchScheduleSchema7000
	{
		/// <summary>
		/// Unlike 7.X, this constructor removes nothing, and every Update maps a property to
		/// itself, so the 8.X layer changes only the transformations.
		/// </summary>
		public BranchScheduleSchema8000()
		{
			this.Add<BranchScheduleSchema8000>();

			// ID is no longer a plain pass-through. PassThroughGuid receives a lambda that returns
			// a newly generated Guid each time it is called.
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema6000.ID, BranchScheduleSchema6000.ID,
				Transformations.PassThroughGuid(c => Guid.NewGuid()));
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema7000.SystemName, BranchScheduleSchema7000.SystemName, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema7000.DisplayName, BranchScheduleSchema7000.DisplayName, Transformations.PassThroughValue);
			// Bookmark is the only property that goes through BookmarkReferenceTransform.
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema7000.Bookmark, BranchScheduleSchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema6000.LastModifiedOn, BranchScheduleSchema6000.LastModifiedOn, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema6000.CreatedOn, BranchScheduleSchema6000.CreatedOn, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema6000.LastModifiedBy, BranchScheduleSchema6000.LastModifiedBy, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema6000.CreatedBy, BranchScheduleSchema6000.CreatedBy, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema7000.Timeout, BranchScheduleSchema7000.Timeout, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema7000.MediaRecord, BranchScheduleSchema7000.MediaRecord, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema6000.IsReportable, BranchScheduleSchema6000.IsReportable, Transformations.PassThroughBool(false));
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema6000.Condition, BranchScheduleSchema6000.Condition, Transformations.PassThroughNode);
			// Activities uses the plural PassThroughNodes, matching the several child nodes
			// PreProcess appends to it, whereas Condition uses PassThroughNode.
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema7000.Activities, BranchScheduleSchema7000.Activities, Transformations.PassThroughNodes);
			this.Update<BranchScheduleSchema8000>(BranchScheduleSchema7000.AnnotationText, BranchScheduleSchema7000.AnnotationText, Transformations.PassThroughValue);
		}
	}



	/// <summary>
	/// Same structure as BranchQueueSchema7000, but built on BranchScheduleSchema6000 and named
	/// BranchSchedule.
	/// </summary>
	[PFXmlVersion("7.X")
	,PFXmlName("BranchSchedule", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")
	,PFXmlNamespace("x", XamlValues.Namespaces.XamlNamespace)
	,PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class BranchScheduleSchema7000 : BranchScheduleSchema6000
	{

		//Reuse the Static XmlProperties in a 7.X context:
		public static XmlProperty SystemName = Constants7X.Properties.SystemName;
		public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
		public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
		public static XmlProperty Timeout = Constants7X.Properties.Timeout;
		public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
		public static XmlProperty Activities = Constants7X.Properties.Activities;
		public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

		/// <summary>
		/// The base constructor's Add runs first. Then the RemovedIn7X properties and
		/// MaskBranchResult are dropped before this class's fields are added.
		/// </summary>
		public BranchScheduleSchema7000()
		{
			//Cleanup old XmlProperties
			this.Remove<BranchScheduleSchema7000>(XmlProperty
					.GetStaticXmlProperties<BranchScheduleSchema6000>(this)
					.Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp))
				);
			this.Remove<BranchScheduleSchema7000>(BranchScheduleSchema6000.MaskBranchResult);

			this.Add<BranchScheduleSchema7000>();

			this.Update<BranchScheduleSchema7000>(BranchScheduleSchema6000.ID, BranchScheduleSchema6000.ID, Transformations.PassThroughValue);
			// SystemName and DisplayName are filled from the 6.X Name and FriendlyName, and the
			// other mappings are to the same property.
			this.Update<BranchScheduleSchema7000>(BranchScheduleSchema7000.SystemName, BranchScheduleSchema6000.Name, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema7000>(BranchScheduleSchema7000.DisplayName, BranchScheduleSchema6000.FriendlyName, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema7000>(BranchScheduleSchema6000.Condition, BranchScheduleSchema6000.Condition, Transformations.PassThroughNode);
			this.Update<BranchScheduleSchema7000>(BranchScheduleSchema6000.LastModifiedOn, BranchScheduleSchema6000.LastModifiedOn, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema7000>(BranchScheduleSchema6000.LastModifiedBy, BranchScheduleSchema6000.LastModifiedBy, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema7000>(BranchScheduleSchema6000.CreatedOn, BranchScheduleSchema6000.CreatedOn, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema7000>(BranchScheduleSchema6000.CreatedBy, BranchScheduleSchema6000.CreatedBy, Transformations.PassThroughValue);
			this.Update<BranchScheduleSchema7000>(BranchScheduleSchema6000.IsReportable, BranchScheduleSchema6000.IsReportable, Transformations.PassThroughBool(false));
		}

		/// <summary>
		/// During Process, the node children we would like to continue processing.
		/// </summary>
		/// <param name="converted"></param>
		/// <param name="context"></param>
		/// <remarks>Overridden to return Branches that are now inside of an
		/// "Activities" <DataContractSerializer.XmlProperties.Serializable.Properties>
		/// Element.
		/// </remarks>
		/// <returns></returns>
		public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
		{
			// Base children come first. Bookmark, Condition and Activities are added only if not
			// already present, compared by reference.
			return base.ChildrenToProcess(converted, context).Union(
				new List<XmlNode> { Bookmark[converted], BranchScheduleSchema6000.Condition[converted], Activities[converted] }
			);
		}

		/// <summary>
		/// Before we do any processing, 
		/// we need to wrap any child Activities that are not inside the "Activities" 
		/// </summary>
		/// <param name="converted"></param>
		/// <param name="original"></param>
		/// <remarks>A workflow with a BranchQueue Activity will have its
		/// child activities directly nested inside child activities.  Because they all
		/// have the same type signature, we are unable to differentiate and extract
		/// the Activities inside the "Condition" property elements from
		/// those Activities that are actually inside the BranchQueue.
		/// 
		/// In version 7, the Activities are moved into an "Activities" <Property> element to make 
		/// extracting them eaiser.  We need to do this before beginning our process
		/// so we can find all the child Activities that were originally inside
		/// the BranchQueue.
		/// </remarks>
		public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
		{
			// Children whose schema type is null or exactly PFXmlSchema end up in the single
			// remaining entry. The same duplicate-key rule as in BranchQueueSchema7000.PreProcess
			// applies.
			var dic = original.ChildNodes.OfType<XmlNode>().GroupBySchemaType()
				.ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema), g => g)
				.Where(kvp => kvp.Key == typeof(PFXmlSchema));
			foreach (var child in original.ChildNodes.OfType<XmlNode>())
			{
				// Each child not in that entry is deep-cloned into Activities in document order,
				// and converted must share the original's XmlDocument for AppendChild to accept
				// the clone.
				if (!dic.Any(p => p.Value.Contains(child)))
					Activities[converted]
						.AppendChild(child.CloneNode(true));
			}
		}
	}

	/// <summary>
	/// The 6.X element is ActivityBranchSchedule in the Ivr clr-namespace.
	/// </summary>
	[PFXmlVersion("6.X")
	,PFXmlName("ActivityBranchSchedule", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities" )
	,PFXmlNamespace("x", XamlValues.Namespaces.XamlNamespace)
	,PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
	public class BranchScheduleSchema6000 : PFXmlSchema
	{
		//Reuse the Static XmlProperties in a 6.X context:
		public static XmlProperty ID = Constants6X.Properties.ID;
		public static XmlProperty Name = Constants6X.Properties.Name;
		public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
		public static XmlProperty Description = Constants6X.Properties.Description;
		public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
		public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
		public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
		public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
		public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
		public static XmlProperty IsReportable = Constants6X.Properties.IsReportable;
		/// <summary>
		/// Removed explicitly by BranchScheduleSchema7000's constructor.
		/// </summary>
		public static XmlProperty MaskBranchResult = Constants6X.Properties.MaskBranchResult;
		public static XmlProperty Condition = Constants6X.Properties.Condition;

		/// <summary>
		/// Registers the 6.X fields that BranchScheduleSchema7000 later prunes and maps.
		/// </summary>
		public BranchScheduleSchema6000()
		{
			this.Add<BranchScheduleSchema6000>();
		}
	}

	/// <summary>
	/// The 8.X BranchVariableCompare element uses the same namespaces and prefixes as
	/// BranchScheduleSchema8000.
	/// </summary>
	[PFXmlVersion("8.X"),
	 PFXmlName("BranchVariableCompare", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities"),
	 PFXmlNamespace("x",XamlValues.Namespaces.XamlNamespace),
	 PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation"),
	 PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class BranchVariableCompareSchema8000 : BranchVariableCompareSchema7000
	{
		/// <summary>
		/// Mirrors BranchScheduleSchema8000. Add runs first, then each property is mapped to
		/// itself, reaching the 6.X and 7.X fields through the BranchVariableCompareSchema6000 and
		/// BranchVariableCompareSchema7000 names.
		/// </summary>
		public BranchVariableCompareSchema8000()
		{
			this.Add<BranchVariableCompareSchema8000>();

			// As in BranchScheduleSchema8000, ID goes through PassThroughGuid with a lambda that
			// creates a new Guid on each call.
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema6000.ID, BranchVariableCompareSchema6000.ID,
				Transformations.PassThroughGuid(c => Guid.NewGuid()));
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema7000.SystemName, BranchVariableCompareSchema7000.SystemName, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema7000.DisplayName, BranchVariableCompareSchema7000.DisplayName, Transformations.PassThroughValue);
			// Bookmark goes through BookmarkReferenceTransform, and every other mapping below
			// passes the value, node or nodes through.
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema7000.Bookmark, BranchVariableCompareSchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema6000.LastModifiedOn, BranchVariableCompareSchema6000.LastModifiedOn, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema6000.CreatedOn, BranchVariableCompareSchema6000.CreatedOn, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema6000.LastModifiedBy, BranchVariableCompareSchema6000.LastModifiedBy, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema6000.CreatedBy, BranchVariableCompareSchema6000.CreatedBy, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema7000.Timeout, BranchVariableCompareSchema7000.Timeout, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema7000.MediaRecord, BranchVariableCompareSchema7000.MediaRecord, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema6000.IsReportable, BranchVariableCompareSchema6000.IsReportable, Transformations.PassThroughBool(false));
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema6000.Condition, BranchVariableCompareSchema6000.Condition, Transformations.PassThroughNode);
			// Activities is carried with PassThroughNodes, and AnnotationText, a 7.X field, is
			// passed through as a value.
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema7000.Activities, BranchVariableCompareSchema7000.Activities, Transformations.PassThroughNodes);
			this.Update<BranchVariableCompareSchema8000>(BranchVariableCompareSchema7000.AnnotationText, BranchVariableCompareSchema7000.AnnotationText, Transformations.PassThroughValue);
		}
	}
}
