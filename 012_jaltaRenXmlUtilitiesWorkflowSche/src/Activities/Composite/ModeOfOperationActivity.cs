/*
 * Defines three generations of the mode-of-operation activity schema, each deriving from the one
 * below it: 6X declares the base properties, 7X renames and trims them, and 8X maps them again. C#
 * runs base constructors first, so building an 8X schema executes the 6X Add, then the 7X Remove,
 * Add and Update calls, then the 8X Add and Update calls. Each later registration therefore acts
 * on what the earlier ones left. Each Update pairs two properties with a Transformations delegate.
 * In 7X, PreProcess also rebuilds the original node's normal and fault branch children inside the
 * new success and failure branch containers.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName(@"ModeOfOperationActivity", @"clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion(@"8.X")]
    [PFXmlNamespace(@"x", @"http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace(@"sap2010", @"http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace(@"mrwais", @"clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ModeOfOperationActivitySchema8000 : ModeOfOperationActivitySchema7000
    {
        /// <summary>
        /// Every 8X Update pairs a property with itself, so names carry over unchanged and only the
        /// chosen transformation differs between entries.
        /// </summary>
        public ModeOfOperationActivitySchema8000()
		{
			this.Add<ModeOfOperationActivitySchema8000>();

			// ID and the audit fields come from the 6X declarations, which 7X does not hide. The
			// renamed and new properties come from 7X.
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema6000.ID, ModeOfOperationActivitySchema6000.ID, Transformations.PassThroughValue);
			#region 8.x properties
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema7000.SystemName, ModeOfOperationActivitySchema7000.SystemName, Transformations.PassThroughValue);
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema7000.DisplayName, ModeOfOperationActivitySchema7000.DisplayName, Transformations.PassThroughValue);
			// Bookmark is the only property here that goes through
			// Constants8X.Transformations.BookmarkReferenceTransform instead of a plain
			// pass-through.
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema7000.Bookmark, ModeOfOperationActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
			#endregion

			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema6000.Timeout, ModeOfOperationActivitySchema6000.Timeout, Transformations.PassThroughValue);
			#region 8.x properties
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema7000.MediaRecord, ModeOfOperationActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
			#endregion
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema6000.LastModifiedOn, ModeOfOperationActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema6000.LastModifiedBy, ModeOfOperationActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema6000.CreatedOn, ModeOfOperationActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema6000.CreatedBy, ModeOfOperationActivitySchema6000.CreatedBy, Transformations.PassThroughValue);

			#region 8.x properties
			// The branch containers use PassThroughNode, unlike the scalar properties. PreProcess
			// fills their child nodes and ChildrenToProcess returns them for processing.
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema7000.SuccessBranch, ModeOfOperationActivitySchema7000.SuccessBranch, Transformations.PassThroughNode);
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema7000.FailureBranch, ModeOfOperationActivitySchema7000.FailureBranch, Transformations.PassThroughNode);
			this.Update<ModeOfOperationActivitySchema8000>(ModeOfOperationActivitySchema7000.AnnotationText, ModeOfOperationActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
			#endregion
		}
    }

    [PFXmlName(@"ModeOfOperationActivity", @"clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlVersion(@"7.X")]
	[PFXmlNamespace(@"x", @"http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace(@"prwais", @"clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class ModeOfOperationActivitySchema7000 : ModeOfOperationActivitySchema6000
	{
		public static new XmlProperty SystemName = Constants7X.Properties.SystemName;

		public static new XmlProperty DisplayName = Constants7X.Properties.DisplayName;

		public static new XmlProperty Bookmark = Constants7X.Properties.Bookmark;

		public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

		public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;

		public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;

		public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

		public ModeOfOperationActivitySchema7000()
		{
			// Runs first, so that the 6X properties listed in Constants7X.Properties.RemovedIn7X
			// are dropped before the 7X ones are added. The filter keeps only the entries found in
			// that list.
			this.Remove<ModeOfOperationActivitySchema7000>(XmlProperty.GetStaticXmlProperties<ModeOfOperationActivitySchema6000>(this).Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));

			this.Add<ModeOfOperationActivitySchema7000>();

			this.Update<ModeOfOperationActivitySchema7000>(ModeOfOperationActivitySchema6000.ID, ModeOfOperationActivitySchema6000.ID, Transformations.PassThroughValue);
			// The 6X Name and FriendlyName are paired with the renamed 7X SystemName and
			// DisplayName. All other entries pair a property with itself.
			this.Update<ModeOfOperationActivitySchema7000>(ModeOfOperationActivitySchema7000.SystemName, ModeOfOperationActivitySchema6000.Name, Transformations.PassThroughValue);
			this.Update<ModeOfOperationActivitySchema7000>(ModeOfOperationActivitySchema7000.DisplayName, ModeOfOperationActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
			this.Update<ModeOfOperationActivitySchema7000>(ModeOfOperationActivitySchema6000.Timeout, ModeOfOperationActivitySchema6000.Timeout, Transformations.PassThroughValue);
			this.Update<ModeOfOperationActivitySchema7000>(ModeOfOperationActivitySchema6000.LastModifiedOn, ModeOfOperationActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
			this.Update<ModeOfOperationActivitySchema7000>(ModeOfOperationActivitySchema6000.LastModifiedBy, ModeOfOperationActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
			this.Update<ModeOfOperationActivitySchema7000>(ModeOfOperationActivitySchema6000.CreatedOn, ModeOfOperationActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
			this.Update<ModeOfOperationActivitySchema7000>(ModeOfOperationActivitySchema6000.CreatedBy, ModeOfOperationActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
		}

		/// <summary>
		/// Union keeps each node once even if the base result already lists it, so the three
		/// branch-related nodes are not returned twice.
		/// </summary>
		public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
		{
			var children = base.ChildrenToProcess(converted, context).Union(new List<XmlNode> { Bookmark[converted], SuccessBranch[converted], FailureBranch[converted] });

			return children;
		}

		/// <summary>
		/// Reads the original node and writes into the processed node's success and failure
		/// containers, appending to the first child of each. If a branch type is absent from the
		/// original, its container is left untouched.
		/// </summary>
		public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
		{
			// Child nodes whose schema type resolves to null are keyed as PFXmlSchema, because
			// ToDictionary rejects a null key.
			var grouped = original.ChildNodes.OfType<XmlNode>().GroupBySchemaType().ToDictionary(g => g.Key ?? typeof(PFXmlSchema));
			// Only the first normal-mode branch is used, and a deep clone is appended so the
			// original tree keeps its own node.
			if (grouped.ContainsKey(typeof(NormalModeBranchSchema6000))) { SuccessBranch[processed].FirstChild.AppendChild(grouped[typeof(NormalModeBranchSchema6000)].First().CloneNode(true)); }
			if (grouped.ContainsKey(typeof(FaultBranchSchema6000)))
			{
				// A new fault branch node is generated in the current document and then filled
				// from a deep clone of the first old fault branch.
				var failure = PFXmlSchema.GetInstance(typeof(FaultBranchSchema6000)).GenerateNode(context.CurrentDocument, context);
				var critical = grouped[typeof(FaultBranchSchema6000)].First().CloneNode(true);
				// ToList takes a snapshot of the children, because AppendChild removes each moved
				// node from the clone and would otherwise change ChildNodes during the loop.
				// Children whose local name starts with ActivityBranchFaultBase stay behind.
				foreach (XmlNode child in critical.ChildNodes.OfType<XmlNode>().ToList()) { if (!child.LocalName.StartsWith(@"ActivityBranchFaultBase")) { failure.AppendChild(child); } }

				// Builds a condition element with an empty ConditionName attribute, to be placed
				// in the new branch's Condition property.
				var condition = context.CurrentDocument.CreateElement(@"prwaidc", @"ConditionModeOfOperation", @"clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;assembly=jaltaRen.Routing.Workflow.Activities");
				condition.SetAttribute(@"ConditionName", string.Empty);

				// Identity, naming, audit and IsReportable values are copied one at a time from
				// the cloned old branch, because the generated node does not come from that clone.
				FaultBranchSchema6000.ID[failure].Value = FaultBranchSchema6000.ID[critical].Value;
				FaultBranchSchema6000.Name[failure].Value = FaultBranchSchema6000.Name[critical].Value;
				FaultBranchSchema6000.FriendlyName[failure].Value = FaultBranchSchema6000.FriendlyName[critical].Value;
				FaultBranchSchema6000.LastModifiedOn[failure].Value = FaultBranchSchema6000.LastModifiedOn[critical].Value;
				FaultBranchSchema6000.CreatedOn[failure].Value = FaultBranchSchema6000.CreatedOn[critical].Value;
				FaultBranchSchema6000.LastModifiedBy[failure].Value = FaultBranchSchema6000.LastModifiedBy[critical].Value;
				FaultBranchSchema6000.CreatedBy[failure].Value = FaultBranchSchema6000.CreatedBy[critical].Value;
				FaultBranchSchema6000.IsReportable[failure].Value = FaultBranchSchema6000.IsReportable[critical].Value;

				FaultBranchSchema6000.Condition[failure].AppendChild(condition);

				// The finished fault branch is appended to the first child of the processed
				// failure branch only after all of its values and its condition are set.
				FailureBranch[processed].FirstChild.AppendChild(failure);
			}
		}
	}

    [PFXmlName(@"ActivityDecisionModeOfOperation", @"clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
	[PFXmlVersion(@"6.X")]
	[PFXmlNamespace(@"x", @"http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace(@"clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
	public class ModeOfOperationActivitySchema6000 : PFXmlSchema
    {
        public static new XmlProperty ID = Constants6X.Properties.ID;

        public static new XmlProperty Name = Constants6X.Properties.Name;

        public static new XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;

        public static new XmlProperty Description = Constants6X.Properties.Description;

        public static new XmlProperty IsDirty = Constants6X.Properties.IsDirty;

        public static new XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;

        public static new XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;

        public static new XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;

        public static new XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

        /// <summary>
        /// Declared here with the string default "3000". The 7X and 8X constructors reuse this
        /// field for their Timeout mappings.
        /// </summary>
        public static XmlProperty Timeout = XmlProperty.Generate(@"Timeout", @"3000");

        public ModeOfOperationActivitySchema6000()
        {
            this.Add<ModeOfOperationActivitySchema6000>();
        }
    }
}
