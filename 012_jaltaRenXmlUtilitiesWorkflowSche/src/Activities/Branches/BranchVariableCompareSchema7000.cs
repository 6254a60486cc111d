/*
 * Describes the 7.X form of the branch variable compare activity and how a 6.X element maps onto
 * it. The constructor first drops the inherited 6.X properties that 7.X no longer has and then
 * adds this type. It then records one Update per carried-over field, pairing a 7.X property with
 * its 6.X source and a transform. During processing, PreProcess copies the original's schema-typed
 * children into the converted Activities node. ChildrenToProcess then lists that node together
 * with Bookmark and Condition.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using static jaltaRen.Xml.Utilities.Workflow.Schemas.Constants7X;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
	[PFXmlVersion("7.X")]
	[PFXmlName("BranchVariableCompare", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
	public class BranchVariableCompareSchema7000 : BranchVariableCompareSchema6000
	{
        public BranchVariableCompareSchema7000()
		{
			// This runs after the 6.X constructor has added its properties, so any of them listed
			// in RemovedIn7X are taken out again. MaskBranchResult is removed separately on the
			// next line.
			this.Remove<BranchVariableCompareSchema7000>(XmlProperty.GetStaticXmlProperties<BranchVariableCompareSchema6000>(this).Where(xp => Properties.RemovedIn7X.Contains(xp)));
			this.Remove<BranchVariableCompareSchema7000>(MaskBranchResult);
			this.Add<BranchVariableCompareSchema7000>();

			// 6.X
			this.Update<BranchVariableCompareSchema7000>(ID, ID, Transformations.PassThroughValue);
			// The first argument is the 7.X property and the second is the 6.X one. The old Name
			// value lands in SystemName, and FriendlyName lands in DisplayName.
			this.Update<BranchVariableCompareSchema7000>(SystemName, Name, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema7000>(DisplayName, FriendlyName, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema7000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema7000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema7000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
			this.Update<BranchVariableCompareSchema7000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
			// Condition is passed through as a whole node rather than as its value, and it is also
			// returned by ChildrenToProcess.
			this.Update<BranchVariableCompareSchema7000>(Condition, Condition, Transformations.PassThroughNode);
			// This is the only mapping in this constructor whose transform takes an argument,
			// false.
			this.Update<BranchVariableCompareSchema7000>(IsReportable, IsReportable, Transformations.PassThroughBool(false));
		}

		public static XmlProperty SystemName = Properties.SystemName;
		public static XmlProperty DisplayName = Properties.DisplayName;
		public static XmlProperty Bookmark = Properties.Bookmark;
		public static XmlProperty Timeout = Properties.Timeout;
		public static XmlProperty MediaRecord = Properties.MediaRecord;
		public static XmlProperty Activities = Properties.Activities;
		public static XmlProperty AnnotationText = Properties.AnnotationText;

		public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
		{
			// Union drops duplicates, so a node already in the base list is not returned twice.
			return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted], Condition[converted], Activities[converted] });
		}

		public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
		{
			// Locate collected nodes
			var byType = original.ChildNodes.OfType<XmlNode>().GroupBySchemaType().ToDictionary(g => g.Key ?? typeof(PFXmlSchema), g => g);
			var byMatched = byType.Where(kvp => kvp.Key == typeof(PFXmlSchema));

			using (var enm = original.ChildNodes.OfType<XmlNode>().GetEnumerator())
			{
				while (enm.MoveNext())
				{
					var child = enm.Current;

					// For example, if there are three children and one falls in that group, the
					// other two are deep-cloned into Activities. The original nodes stay where
					// they are.
					if (!byMatched.Any(p => p.Value.Contains(child)))
					{
						Activities[converted].AppendChild(child.CloneNode(true));
					}
				}
			}
		}
	}
}
